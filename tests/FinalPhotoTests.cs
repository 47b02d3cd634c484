/*
 * Plays a fresh Game through the spa and the make-over to the final photo, using text commands.
 * The tests then check the log text that Run returns, the objects shown, and the textures drawn
 * for the chosen look. They also cover the surprise box that follows the character locks, the
 * buttons on the panel, and pausing, which holds timed effects until unpause.
 */
using UnityEngine;
using Xunit;

public class FinalPhotoTests
{
	/// <summary>
	/// Make-over commands run before Next, so the photo shows whatever they chose.
	/// </summary>
	static Game AtTheFinalPhoto(params string[] makeOver)
	{
		Game game = new Game();
		game.ToMakeOver();
		game.Run(makeOver);
		game.Run("tap OnNextButtonClicked");
		return game;
	}

	[Fact]
	public void PhotoShowsTheChosenLookThenSparkles()
	{
		Game game = new Game();
		game.ToMakeOver();
		game.Run("tap OnMainButtonClicked Buttons/Necklace", "tap OnNecklaceSelectionClicked Grids/Necklace/2");

		string opened = game.Run("tap OnNextButtonClicked");
		// These three log lines must appear together and in this order when the panel opens.
		Assert.Contains("analytics: screen Final Screen\nsound: play once finalSound\nad: interstitial GAMEOVER\n", opened);
		Assert.True(game.Find("Characters/0").activeSelf);
		Assert.Equal("Necklace/2", game.Texture("necklace").mainTexture.name);
		Assert.Equal("Hairs/0", game.Texture("hairs").mainTexture.name);
		Assert.Equal("Lens/0", game.Texture("lens").mainTexture.name);
		// Categories the player never chose show no texture, while hairs and lens show item 0.
		Assert.Null(game.Texture("blushon").mainTexture);
		Assert.Null(game.Texture("earRings").mainTexture);

		// The sparkle comes after the panel has been open between 1.9 s and 2.0 s: a 1.9 s wait
		// shows nothing, and 0.1 s more emits it.
		Assert.DoesNotContain("ShineParticles", game.Run("wait 1.9"));
		Assert.Contains("particles: ShineParticles emit", game.Run("wait 0.1"));
	}

	[Fact]
	public void SurpriseBoxFollowsTheLocksOfDaisyAndCleo()
	{
		Game game = AtTheFinalPhoto();
		Assert.True(game.Find("Lock").activeSelf);
		Assert.False(game.Find("Two").activeSelf);

		// Unlocking Cleo ("2") alone leaves the lock in place. The lock clears only once Daisy
		// ("1") is unlocked as well.
		GameManager.Instance.characterDictionary["2"].isLocked = false;
		// The message is sent straight to the top panel, as the unlock flow would do.
		game.Top.SendMessage("OnSurpricedBoxCharacterUnlocked");
		Assert.True(game.Find("Lock").activeSelf);

		GameManager.Instance.characterDictionary["1"].isLocked = false;
		game.Top.SendMessage("OnSurpricedBoxCharacterUnlocked");
		Assert.False(game.Find("Lock").activeSelf);
		Assert.True(game.Find("Unlock").activeSelf);
	}

	[Fact]
	public void LockedCharacterOffersAVideoForDaisy()
	{
		Game game = AtTheFinalPhoto();

		Assert.Contains("> WatchVideoPopUp\n", game.Run("tap OnLockCharacterClicked Lock"));
		Assert.Same(GameManager.Instance.characterDictionary["1"], InAppPurchases.Instance.itemToUnlock);
		Assert.Equal("Daisy", InAppPurchases.Instance.itemToUnlockText);
		Assert.Equal("Daisy", InAppPurchases.Instance.itemToUnlockTexture.name);
	}

	[Fact]
	public void NextCharacterHomeShareAndMoreGames()
	{
		Game game = AtTheFinalPhoto();
		Assert.Contains("share: screenshot with \"Hey, Checkout this awesome game, its just amazing.\"", game.Run("tap OnShareButtonClicked"));
		Assert.Contains("chartboost: more apps page", game.Run("tap OnMoreGamesButtonClicked"));
		Assert.Contains("panels: MainMenu > SelectionScene\n", game.Run("tap OnNextCharacterButtonClicked"));

		string home = AtTheFinalPhoto().Run("tap OnHomeButtonClicked");
		Assert.StartsWith("ad: banner hidden\n", home);
		Assert.EndsWith("panels: MainMenu\n", home);
	}

	[Fact]
	public void PauseStopsTheTimersUntilUnpaused()
	{
		Game game = AtTheFinalPhoto();

		Assert.DoesNotContain("ShineParticles", game.Run("pause", "wait 5"));
		Assert.Contains("ShineParticles", game.Run("unpause", "wait 2"));

		// A watched video followed by a 5.5 s wait shows CongratzPopup. The pause then holds its
		// fade at alpha 0.5 for 5 s.
		game.Run("tap OnLockCharacterClicked", "tap OnWatchVideoButtonClicked", "wait 5.5", "pause", "wait 5");
		Assert.Equal("CongratzPopup", game.Panel());
		Assert.Equal(0.5f, game.Top.GetComponent<UITexture>().alpha, 2);
		// Once unpaused, 0.5 s more closes the popup and returns to FinalPhotoPanel.
		Assert.Contains("panels: MainMenu > SelectionScene > SpaPanel > MakeoverPanel > FinalPhotoPanel\n", game.Run("unpause", "wait 0.5"));
	}
}
