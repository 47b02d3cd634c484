/*
 * Privacy notice panel whose OK button plays a click and pops the panel off the navigation stack.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {

	// Use this for initialization
	void Start () {
	
	}

	public void OnOkButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
