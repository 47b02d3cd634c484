/*
 * Closes itself: five seconds after start its alpha tween plays forward, and one second later the
 * popup is popped.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {

	// Use this for initialization
	void Start () {
		Invoke("HidePopup",5f);
	}

	private void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel",1f);
	}
	
	private void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
