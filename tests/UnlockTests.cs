/*
 * Checks rewarded-video unlocks from character selection and from the make-over grid, along with
 * the congratulation popup they open. A watched video unlocks only the chosen item and saves it.
 * Once the popup closes, the item's lock overlay is hidden. Closing the prompt instead shows no ad
 * and unlocks nothing.
 */
using UnityEngine;
using Xunit;

public class UnlockTests
{
	[Fact]
	public void WatchingUnlocksThatCharacterAndRefreshesTheSelection()
	{
		Game game = new Game();
		game.Run("tap OnPlayButtonClicked", "tap OnCharacterSelection Characters/1");

		string watched = game.Run("tap OnWatchVideoButtonClicked");
		Assert.Contains("ad: rewarded video watched\nparticles: ShineParticles emit\n", watched);
		Assert.Contains("panels: MainMenu > SelectionScene > CongratzPopup\n", watched);
		// The unlock is saved under a key that joins the item id and name; the default of True
		// makes a missing key fail.
		Assert.Equal("False", PlayerPrefs.GetString("1_Daisy", "True"));
		// Character 2 stays locked, so only the selected character was unlocked.
		Assert.True(GameManager.Instance.characterDictionary["2"].isLocked);

		game.Run("wait 6");
		Assert.False(game.Find("Characters/1/Lock").activeSelf);
		// After the unlock, the same tap goes on to SpaPanel.
		Assert.Contains("> SpaPanel\n", game.Run("tap OnCharacterSelection Characters/1"));
	}

	[Fact]
	public void WatchingUnlocksThatMakeOverItemAndItsOverlayGoes()
	{
		Game game = new Game();
		game.ToMakeOver();
		// Lens 6 is reached through its tab and grid slot, then unlocked, and the popup is left to
		// close.
		game.Run("tap OnMainButtonClicked Buttons/Lens", "tap OnLensSelectionClicked Grids/Lens/6", "tap OnWatchVideoButtonClicked", "wait 6");

		Assert.False(GameManager.Instance.lensDictionary["6"].isLocked);
		Assert.True(GameManager.Instance.lensDictionary["5"].isLocked);
		Assert.False(game.Find("Grids/Lens/6/Lock").activeSelf);
		game.Run("tap OnLensSelectionClicked Grids/Lens/6");
		// Once unlocked, tapping the slot selects it and sets lensIndex to 6.
		Assert.Equal(6, GameManager.Instance.lensIndex);
	}

	[Fact]
	public void ClosingThePopupUnlocksNothing()
	{
		Game game = new Game();
		game.Run("tap OnPlayButtonClicked", "tap OnCharacterSelection Characters/2");

		string closed = game.Run("tap OnCloseButtonClicked");
		// Closing skips the ad entirely and leaves the selection scene on top.
		Assert.DoesNotContain("ad:", closed);
		Assert.EndsWith("panels: MainMenu > SelectionScene\n", closed);
		Assert.True(GameManager.Instance.characterDictionary["2"].isLocked);
	}

	[Fact]
	public void CongratzShowsTheItemShrinksALargePictureThenFadesAndCloses()
	{
		Game game = new Game();
		game.Run("tap OnPlayButtonClicked", "tap OnCharacterSelection Characters/1", "tap OnWatchVideoButtonClicked");
		// The name label shows the item's category, while the image shows the unlocked item's
		// texture.
		Assert.Equal("Character", game.Find("Name").GetComponent<UILabel>().text);
		UITexture image = game.Texture("Image");
		Assert.Equal("Daisy", image.mainTexture.name);
		Assert.Equal((200, 290), (image.width, image.height));

		game.Run("wait 4.9");
		// The popup is at full alpha at 4.9 s, half faded at 5.5 s and closed by 6 s.
		Assert.Equal(1, game.Top.GetComponent<UITexture>().alpha);
		game.Run("wait 0.6");
		Assert.Equal(0.5f, game.Top.GetComponent<UITexture>().alpha, 2);
		Assert.EndsWith("panels: MainMenu > SelectionScene\n", game.Run("wait 0.5"));

		// A 600 by 300 texture has its larger side brought to 290, giving 290 by 145, while 100 by
		// 120 keeps its own size.
		foreach (var (width, height, shown) in new[] { (600, 300, (290, 145)), (100, 120, (100, 120)) })
		{
			InAppPurchases.Instance.itemToUnlockTexture = new Texture("item", width, height);
			// The popup is pushed directly with a new texture, and a zero wait runs before the
			// image size is read.
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
			game.Run("wait 0");
			Assert.Equal(shown, (game.Texture("Image").width, game.Texture("Image").height));
		}
	}
}
