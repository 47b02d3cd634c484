/*
 * Character select screen: Start logs the view, shows a banner and a main-menu ad, and reveals
 * unlocked characters in the grid. Tapping an unlocked character stores its number as
 * characterSelectionIndex, which the spa and makeover screens use to pick their character, then
 * opens the spa panel; a locked one is handed to InAppPurchases and the watch-video popup is
 * pushed.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel {
	public GameObject[] charactersInGrid;


	private BaseItem itemsToUnlock;

	// Use this for initialization
	public void Start () {
		GoogleAnalytics.LogScreenView("Selection Screen");
		AdvertisementManager.Instance.ShowBannerAd();
		InitializeCharactersArray();
		ShowAd();
	}

	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
	}

	public void OnCharacterSelection(GameObject characterObj)
	{
		// The cell name is both the dictionary key and the parsed index, e.g. cell 1 gives
		// characterSelectionIndex 1.
		itemsToUnlock = GameManager.Instance.characterDictionary[characterObj.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.characterDictionary[characterObj.name].isLocked == false) {
			GameManager.Instance.characterSelectionIndex = int.Parse(characterObj.name);
			SoundManager.Instance.PlayCharacterSelectionSound();
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SpaPanel);
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Character";
			InAppPurchases.Instance.itemToUnlockTexture = characterObj.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}

	}
	
	/// <summary>
	/// Unlike the makeover grids, unlocked cells are also activated; cells pair with keys by
	/// enumeration order.
	/// </summary>
	public void InitializeCharactersArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.characterDictionary.Keys) 
		{
			if(GameManager.Instance.characterDictionary[key].isLocked == false)
			{
				charactersInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
				charactersInGrid[count].SetActive(true);
			}
			count++;
		}
	}

	private void UpdateUIChanges()
	{
		InitializeCharactersArray();
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
