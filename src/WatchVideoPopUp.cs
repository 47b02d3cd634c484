using UnityEngine;

/// <summary>
/// Offers a rewarded video for the item set on InAppPurchases; the reward handler unlocks it.
/// </summary>
public class WatchVideoPopUp : BasePanel {

	public void OnWatchVideoButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	public void OnCloseButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
