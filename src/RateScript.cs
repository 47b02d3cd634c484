/*
 * Rating popup: Start gathers the star children under starsRoot, tapping a star fills that many
 * stars and records the rating, and Rate sends low ratings to an email draft and higher ones to
 * the store page. Not Now only logs the choice and closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {
	private string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	public Texture emptyStar;
	public Texture fullStar;

	private List<GameObject> stars;
	
	/// <summary>
	/// Stays 1 if the user rates without tapping a star, which takes the email path.
	/// </summary>
	private int currentStars = 1;

	public GameObject starsRoot;
	// Use this for initialization
	void Start () {
		stars = new List<GameObject>();
		// Child order under starsRoot fixes which stars fill first.
		foreach (Transform star in starsRoot.transform) {
			stars.Add (star.gameObject);			
		}
		currentStars = 1; 
	}

	private void DisableAll(){
		foreach (GameObject obj in stars) {
			obj.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	private void Enable(int count){
		DisableAll();

		for (int i = 0; i < count; i++) {
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

	public void btnStarClicked (GameObject star) {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();

		// Stars are named by their rating, e.g. the star named 3 fills stars 0 to 2; a number
		// above the star count throws inside Enable.
		int rating = int.Parse(star.gameObject.name);
		Enable(rating);

		currentStars = rating;
	}
	
	public void btnNotNow() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();	
		GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu();
	}

	public void btnRate() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		
		// A rating of 1 or 2 opens an email draft; 3 and up opens the store link.
		if (currentStars <= 2) {
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}
		else {
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL(rateUsURL);
		}
	}

	private void SendEmail() {
		string email = "info@studio.example";
		string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
		string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	
	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
