/*
 * Main menu whose buttons play the click sound and push the matching panel onto the navigation
 * stack. Its sound toggle mutes or unmutes all audio through AudioListener.volume, and Start reads
 * the current volume so the on and off icons match a mute set earlier.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public GameObject soundOn;
	public GameObject soundOff;
	
	private bool isSoundOn = true;

	void Start () 
	{
		GoogleAnalytics.LogScreenView("MainMenu");
		// Only a volume of exactly zero counts as muted; any other volume shows the sound-on icon
		// and keeps isSoundOn true.
		if(AudioListener.volume == 0)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			isSoundOn = false;
		}
		else
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
	}

	void Update () 
	{
	}

	public void OnPlayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}

	public void OnPrivacyPolicyButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnSoundButtonClickecd()
	{
		 if(isSoundOn)
		{
			// The volume is set before the click plays, so muting is silent and unmuting is heard.
			// This state lives in AudioListener, not in SoundManager's isSound.
			AudioListener.volume = 0.0f;
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			isSoundOn = false;
		}
		else{   
			AudioListener.volume = 1.0f;
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			isSoundOn = true;
		}
	}   
	    
	public void OnMoreGamesButtonClicked()    
	{
		Singleton<GameManager>.Instance.ShowMoreApps();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}

	public void OnFeedBackClicked()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}

	public void OnDilyBonusClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup);
	}

	public void OnStoreClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}
}
