using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the item that a rewarded video unlocks, and the purchase of everything.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases> {

	public	BaseItem	itemToUnlock;
	public	string		itemToUnlockText;
	public	Texture		itemToUnlockTexture;

	public bool EverythingUnlocked
	{
		get { return PlayerPrefs.GetString("EverythingUnlocked", "False") == "True"; }
		set { PlayerPrefs.SetString("EverythingUnlocked", value.ToString()); }
	}

	void Awake ()
	{
		AdvertisementManager.Instance.onRewardedVideoWatched += OnRewardedVideoWatched;
	}

	/// <summary>
	/// Only a paid purchase unlocks every item of every catalogue.
	/// </summary>
	public void purchaseEverything()
	{
		if(!Billing.Purchase(Constants.GAME_BUNDLE_ID + ".unlockeverything"))
			return;

		GameManager gameManager = Singleton<GameManager>.Instance;
		Dictionary<string, BaseItem>[] catalogues = {
			gameManager.blushonDictionary, gameManager.earRingsDictionary, gameManager.eyeBrowDictionary,
			gameManager.mascaraDictionary, gameManager.hairsDictionary, gameManager.lensDictionary,
			gameManager.lipsDictionary, gameManager.necklaceDictionary, gameManager.eyeLashesDictionary,
			gameManager.characterDictionary
		};
		foreach(Dictionary<string, BaseItem> catalogue in catalogues)
		{
			foreach(BaseItem item in catalogue.Values)
				item.isLocked = false;
		}
		EverythingUnlocked = true;
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopup);
	}

	/// <summary>
	/// Unlocks the item the video was for, shows the congratulations and lets the panels on the stack
	/// refresh their locks.
	/// </summary>
	void OnRewardedVideoWatched()
	{
		itemToUnlock.isLocked = false;
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
		GameNavigationController.Instance.BroadcastMessage("UpdateUIChanges", SendMessageOptions.DontRequireReceiver);
		GameNavigationController.Instance.BroadcastMessage("OnSurpricedBoxCharacterUnlocked", SendMessageOptions.DontRequireReceiver);
	}
}
