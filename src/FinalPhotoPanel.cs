/*
 * Final screen that rebuilds the dressed-up character from the indices stored in GameManager,
 * loading each texture from Resources as folder plus index, and offers buttons to share, go home,
 * pick another character or unlock one. Start logs the screen view, picks which of three character
 * teaser objects to show from the lock states of characters "1" and "2", plays the final sound,
 * shows an ad and emits particles two seconds later. Unlocking works by filling the itemToUnlock
 * fields on InAppPurchases and then pushing the watch-video popup.
 */
using UnityEngine;

public class FinalPhotoPanel : BasePanel {

	public	GameObject[]		characters;
	public	UITexture			lipsOnScreen;
	public	UITexture			blushonOnScreen;
	public	UITexture			mascaraOnScreen;
	public	UITexture			eyeLashesOnScreen;
	public	UITexture			earRingsOnScreen;
	public	UITexture			eyeBrowOnScreen;
	public	UITexture			hairsOnScreen;
	public	UITexture			lensOnScreen;
	public	UITexture			lipStickOnScreen;
	public	UITexture			necklaceOnScreen;

	public	GameObject			lockCharacter;
	public	GameObject			unlockCharacter;
	public	GameObject			twoCharacter;

	void Start () 
	{
		GoogleAnalytics.LogScreenView("Final Screen");
		OnSurpricedBoxCharacterUnlocked();
		Singleton<SoundManager>.Instance.PlayFinalSound();

		// characterSelectionIndex must be a valid index into characters. No other character object
		// is switched off here.
		characters[Singleton<GameManager>.Instance.characterSelectionIndex].SetActive(true);
		// Each path is the folder plus the integer index, so a blushonIndex of 3 loads
		// "Blushon/3". mascaraOnScreen takes its texture from the Eye Shadow folder, and
		// lipsOnScreen takes its texture from Lipstick.
		blushonOnScreen.mainTexture			= Resources.Load<Texture>("Blushon/" + Singleton<GameManager>.Instance.blushonIndex);
		earRingsOnScreen.mainTexture		= Resources.Load<Texture>("Earings/" + Singleton<GameManager>.Instance.earRingsIndex);
		eyeBrowOnScreen.mainTexture			= Resources.Load<Texture>("Eye Brows/" + Singleton<GameManager>.Instance.eyeBrowsIndex);
		eyeLashesOnScreen.mainTexture		= Resources.Load<Texture>("Eye Lashes/" + Singleton<GameManager>.Instance.eyeLashesIndex);
		mascaraOnScreen.mainTexture			= Resources.Load<Texture>("Eye Shadow/" + Singleton<GameManager>.Instance.eyeShadowsIndex);
		hairsOnScreen.mainTexture			= Resources.Load<Texture>("Hairs/" + Singleton<GameManager>.Instance.hairsIndex);
		lensOnScreen.mainTexture			= Resources.Load<Texture>("Lens/" + Singleton<GameManager>.Instance.lensIndex);
		lipsOnScreen.mainTexture			= Resources.Load<Texture>("Lipstick/" + Singleton<GameManager>.Instance.lipStickIndex);
		necklaceOnScreen.mainTexture		= Resources.Load<Texture>("Necklace/" + Singleton<GameManager>.Instance.necklaceIndex);

		// Invoke finds OnPartical by its name string, so renaming that method silently breaks the
		// delayed particles.
		Invoke("OnPartical", 2.0f);
		ShowAd();
	}

	void OnPartical(){
		EmitShineParticles.Instance.EmitTheParticles();
	}

	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	void Update () 
	{
	
	}

	public void OnFinalSound()
	{
		Singleton<SoundManager>.Instance.PlayFinalSound();
	}

	public void OnLockCharacterClicked()
	{
		// Sets the item and the text and texture that CongratzPopup later reads for its display,
		// and does so before the popup is pushed.
		Singleton<InAppPurchases>.Instance.itemToUnlock		= Singleton<GameManager>.Instance.characterDictionary["1"];
		Singleton<InAppPurchases>.Instance.itemToUnlockText	= "Daisy";
		Singleton<InAppPurchases>.Instance.itemToUnlockTexture	= lockCharacter.GetComponent<UITexture>().mainTexture;
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
	}

	public void OnNextCharacterButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked()
	{
		// Only this exit hides the banner; OnNextCharacterButtonClicked leaves it showing.
		AdvertisementManager.Instance.HideBannerAd();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}

	public void OnShareButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		NativeShare.Instance.ShareScreenshotWithText("Hey, Checkout this awesome game, its just amazing.");
	}

	public void OnMoreGamesButtonClicked()    
	{
		Singleton<GameManager>.Instance.ShowMoreApps();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}

	public void OnSurpricedBoxCharacterUnlocked()
	{
		// Characters "1" and "2" both locked shows lockCharacter. "1" unlocked with "2" locked
		// shows twoCharacter. Both unlocked shows unlockCharacter. "1" locked with "2" unlocked
		// matches no branch and leaves all three objects as they were.
		if(Singleton<GameManager>.Instance.characterDictionary["1"].isLocked && 
			Singleton<GameManager>.Instance.characterDictionary["2"].isLocked)
		{
			lockCharacter.SetActive(true);
			unlockCharacter.SetActive(false);
			twoCharacter.SetActive(false);
		}
		else if(!Singleton<GameManager>.Instance.characterDictionary["1"].isLocked && 
				Singleton<GameManager>.Instance.characterDictionary["2"].isLocked)
		{
			lockCharacter.SetActive(false);
			unlockCharacter.SetActive(false);
			twoCharacter.SetActive(true);
		}
		else if(!Singleton<GameManager>.Instance.characterDictionary["1"].isLocked && 
				!Singleton<GameManager>.Instance.characterDictionary["2"].isLocked)
		{
			lockCharacter.SetActive(false);
			unlockCharacter.SetActive(true);
			twoCharacter.SetActive(false);
		}
	}
}
