/*
 * Popup whose close button plays the click sound and pops it off the navigation stack.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel {
	
	void Start () 
	{
		
	}

	public void OnCloseButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
