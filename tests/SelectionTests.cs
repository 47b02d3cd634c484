/*
 * From a fresh Game, opening the selection shows a banner and an interstitial, and it locks
 * characters 1 and 2 but not 0. Tapping locked Daisy opens the video offer labelled Character.
 * After closing it, Coco starts the spa and index 0 is stored.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	[Fact]
	public void UnlockedCharacterStartsTheSpaAndALockedOneOffersAVideo()
	{
		Game game = new Game();

		string opened = game.Run("tap OnPlayButtonClicked");
		Assert.Contains("ad: banner shown\nad: interstitial MAINMENU\n", opened);
		Assert.False(game.Find("Characters/0/Lock").activeSelf);
		Assert.True(game.Find("Characters/1/Lock").activeSelf);
		Assert.True(game.Find("Characters/2/Lock").activeSelf);

		Assert.Contains("> WatchVideoPopUp\n", game.Run("tap OnCharacterSelection Characters/1"));
		Assert.Same(GameManager.Instance.characterDictionary["1"], InAppPurchases.Instance.itemToUnlock);
		Assert.Equal("Character", InAppPurchases.Instance.itemToUnlockText);
		Assert.Equal("Daisy", InAppPurchases.Instance.itemToUnlockTexture.name);

		game.Run("tap OnCloseButtonClicked");
		// Only an unlocked character adds SpaPanel to the stack.
		Assert.Contains("panels: MainMenu > SelectionScene > SpaPanel\n", game.Run("tap OnCharacterSelection Characters/0"));
		Assert.Equal(0, GameManager.Instance.characterSelectionIndex);
		Assert.True(game.Find("Characters/0").activeSelf);
	}
}
