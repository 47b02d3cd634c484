/*
 * Store popup: Start puts the store's entries into categoriesList, greys and disables the
 * watch-video button of each one already unlocked, and greys the buy button once everything is
 * unlocked. Category buttons close the store and, for a locked entry, hand its label, thumbnail
 * and item to InAppPurchases before showing an incentivized ad. Unlock Everything closes the store
 * and starts the full purchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel {
	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	/// <summary>
	/// Created in Awake so it exists before Start fills it; entry i pairs with watchVideoButtons[i]
	/// and itemsTextures[i].
	/// </summary>
	private List<BaseItem> categoriesList;
	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	void Awake()
	{
		categoriesList = new List<BaseItem>();
	}

	void Start () 
	{
		GoogleAnalytics.LogScreenView("StoreScreen");
		// The only entry added is character "1"; a dictionary without that key throws here.
		categoriesList.Add(GameManager.Instance.characterDictionary["1"]);
		for(int i= 0; i < categoriesList.Count; i++)
		{
			if(categoriesList[i].isLocked == false)
			{
				watchVideoButtons[i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
			}
		}

		if(InAppPurchases.Instance.EverythingUnlocked)
		{
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		// The store is already popped when the ad starts; an unlocked entry only closes the store.
		if(categoriesList[0].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Daisy";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
			InAppPurchases.Instance.itemToUnlock = categoriesList[0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnCategoryTwoClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		// categoriesList may hold no second entry; then there is nothing to unlock here.
		if(categoriesList.Count > 1 && categoriesList[1].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Eggs Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
			InAppPurchases.Instance.itemToUnlock = categoriesList[1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);

		}
	}

	public void OnCategoryThreeClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		// categoriesList may hold no third entry; then there is nothing to unlock here.
		if(categoriesList.Count > 2 && categoriesList[2].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Bacons Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[2];
			InAppPurchases.Instance.itemToUnlock = categoriesList[2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	/// <summary>
	/// The store closes before the purchase call is made.
	/// </summary>
	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		InAppPurchases.Instance.purchaseEverything();
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}

    public void OnRestoreButtonClicked() 
	{

    }

}
