/*
 * Spa screen: Start shows the character picked on the selection screen, greys each screen object,
 * schedules ShowAd after five seconds and zeroes the pimple counter; Next opens the makeover panel
 * and plays the shine effect.
 */
using UnityEngine;

public class SpaPanel : BasePanel {

	public UITexture[] screenObjects;
	public GameObject[] characters;
	void Start () {
		AdvertisementManager.Instance.ShowBannerAd();
		characters[GameManager.Instance.characterSelectionIndex].SetActive(true);
		GoogleAnalytics.LogScreenView("Spa Screen");
		for(int i = 0 ; i < screenObjects.Length ; i++)
		{
			screenObjects[i].color = Color.gray;
		}
		Invoke("ShowAd",5);
		GameManager.Instance.pimpleCounter = 0;
	}
	
	void ShowAd()
	{
	}


	public void OnNextButtonCLicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MakeoverPanel);
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
