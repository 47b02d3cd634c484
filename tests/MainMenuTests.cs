/*
 * Plays the main menu from a fresh Game. The tests cover the sound toggle and its icons, the
 * privacy policy and daily bonus popups, the more games request, and the feedback popup, where
 * tapped stars decide between a mail draft and the store page.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void SoundToggleMutesThenUnmutes()
	{
		Game game = new Game();

		string muted = game.Run("tap OnSoundButtonClickecd");
		Assert.Equal(0, AudioListener.volume);
		// The click sound is still logged while muted, marked as silent.
		Assert.Contains("buttonClickSound (silent)", muted);
		Assert.True(game.Find("SoundOff").activeSelf);
		Assert.False(game.Find("SoundOn").activeSelf);

		string unmuted = game.Run("tap OnSoundButtonClickecd");
		Assert.Equal(1, AudioListener.volume);
		Assert.DoesNotContain("silent", unmuted);
		Assert.True(game.Find("SoundOn").activeSelf);
		Assert.False(game.Find("SoundOff").activeSelf);
	}

	[Fact]
	public void PrivacyPolicyAndDailyBonusOpenAndClose()
	{
		Game game = new Game();

		Assert.Contains("panels: MainMenu > PrivacyPolicy\n", game.Run("tap OnPrivacyPolicyButtonClicked"));
		Assert.Contains("panels: MainMenu\n", game.Run("tap OnOkButtonClicked"));
		Assert.Contains("panels: MainMenu > DailyBonusPopup\n", game.Run("tap OnDilyBonusClicked"));
		Assert.Contains("panels: MainMenu\n", game.Run("tap OnCloseButtonClicked"));
	}

	[Fact]
	public void MoreGamesAsksChartboost()
	{
		Assert.Contains("chartboost: more apps page", new Game().Run("tap OnMoreGamesButtonClicked"));
	}

	[Fact]
	public void TappedStarFillsUpToItself()
	{
		Game game = new Game();
		// Star 5 is tapped first and star 3 second, so a later tap can lower the rating.
		game.Run("tap OnFeedBackClicked", "tap btnStarClicked Stars/5", "tap btnStarClicked Stars/3");

		// After those taps, stars 1 to 3 are full and stars 4 and 5 are empty.
		for (int star = 1; star <= 5; star++)
			Assert.Equal(star <= 3 ? "fullStar" : "emptyStar", game.Texture("Stars/" + star).mainTexture.name);
	}

	[Fact]
	public void NotNowLogsAndCloses()
	{
		string output = new Game().Run("tap OnFeedBackClicked", "tap btnNotNow");

		// Not Now logs its event with value 0, then closes the popup and opens no link.
		Assert.Contains("analytics: event Feedback / Not Now / Button Clicked / 0\npanels: MainMenu\n", output);
		Assert.DoesNotContain("url:", output);
	}

	[Fact]
	public void RateOpensTheMailDraftUpToTwoStarsAndTheStorePageFromThree()
	{
		Game game = new Game();

		// The same game is reused for all three ratings. Each run opens the popup again and taps
		// stars before Rate.
		string unrated = game.Run("tap OnFeedBackClicked", "tap btnRate");
		string two = game.Run("tap OnFeedBackClicked", "tap btnStarClicked Stars/2", "tap btnRate");
		string three = game.Run("tap OnFeedBackClicked", "tap btnStarClicked Stars/3", "tap btnRate");

		string mail = "url: mailto:info@studio.example?subject=Deficiencies%20in%20Spa%20Salon"
			+ "&body=Hello!%20Following%20is%20what%20I%20think%20can%20improve%20the%20game%20Spa%20Salon%0a\n";
		// Rating with no star tapped and rating with two stars both give the same mail draft.
		Assert.Contains(mail, unrated);
		Assert.Contains(mail, two);
		Assert.Contains("analytics: event Feedback / Rate / Store / 0\nurl: market://details?id=example.studio.spasalon\n", three);
		// Every rating ends back on the main menu.
		Assert.Equal("MainMenu", game.Panel());
	}
}
