/*
 * Starts each test at the make-over, reached through the whole spa. The tests check the look set
 * on entry and the lock icons of the free items. They also check that a category button shows only
 * its own grid, that a choice is drawn and can be deleted, that a locked item offers a video
 * without changing the look, and that Done and Next behave as expected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MakeOverTests
{
	[Fact]
	public void EntryResetsTheLookAndUnlocksTheFreeItems()
	{
		Game game = new Game();
		game.ToMakeOver();

		// Blushon and necklace start at 20, while lens and hairs start at 0 with Hairs/0 drawn.
		Assert.Equal(20, GameManager.Instance.blushonIndex);
		Assert.Equal(20, GameManager.Instance.necklaceIndex);
		Assert.Equal(0, GameManager.Instance.lensIndex);
		Assert.Equal(0, GameManager.Instance.hairsIndex);
		Assert.Equal("Hairs/0", game.Texture("hairs").mainTexture.name);
		foreach (string grid in new[] { "Blushon", "Necklace", "EyeLashes" })
			for (int item = 0; item < 8; item++)
				Assert.Equal(item > 2, game.Find("Grids/" + grid + "/" + item + "/Lock").activeSelf);
	}

	[Fact]
	public void CategoryButtonShowsItsGridAlone()
	{
		Game game = new Game();
		game.ToMakeOver();

		Assert.True(game.Find("Grids/Blushon").activeSelf);
		game.Run("tap OnMainButtonClicked Buttons/EyeLashes");
		// Only EyeLashes is active among the children of Grids.
		Assert.Equal(new[] { "EyeLashes" }, game.Find("Grids").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name));
		// A tap on an item in a hidden grid is refused, and that line is the only output.
		Assert.Equal("Grids/Hairs/1 is hidden\n", game.Run("tap OnHairsSelectionClicked Grids/Hairs/1"));
	}

	[Fact]
	public void UnlockedItemIsDrawnAndKeptAndALockedOneOffersAVideo()
	{
		Game game = new Game();
		game.ToMakeOver();

		// The EyeShadows button drives the mascara texture and the eyeShadowsIndex field.
		game.Run("tap OnBlushonSelectionClicked Grids/Blushon/2", "tap OnMainButtonClicked Buttons/EyeShadows", "tap OnMascaraSelectionClicked Grids/EyeShadows/1");
		Assert.Equal(2, GameManager.Instance.blushonIndex);
		Assert.Equal("Blushon/2", game.Texture("blushon").mainTexture.name);
		Assert.Equal(1, GameManager.Instance.eyeShadowsIndex);
		Assert.Equal("Eye Shadow/1", game.Texture("mascara").mainTexture.name);

		game.Run("tap OnDeleteButtonClicked BlushonDelete", "tap OnDeleteButtonClicked MascaraDelete");
		Assert.Null(game.Texture("blushon").mainTexture);
		Assert.Null(game.Texture("mascara").mainTexture);

		Assert.Contains("> WatchVideoPopUp\n", game.Run("tap OnMascaraSelectionClicked Grids/EyeShadows/5"));
		Assert.Same(GameManager.Instance.mascaraDictionary["5"], InAppPurchases.Instance.itemToUnlock);
		Assert.Equal("Eye Shadow", InAppPurchases.Instance.itemToUnlockText);
		Assert.Equal("EyeShadows5", InAppPurchases.Instance.itemToUnlockTexture.name);
		// The locked item 5 leaves the index at 1, so the look stays unchanged.
		Assert.Equal(1, GameManager.Instance.eyeShadowsIndex);
	}

	[Fact]
	public void DoneSparklesAndNextOpensTheFinalPhoto()
	{
		Game game = new Game();
		game.ToMakeOver();

		Assert.Contains("particles: ShineParticles emit", game.Run("tap OnDoneButtonClicked"));
		// The tuple runs Next first and then reads the panel in one expression.
		Assert.Equal("FinalPhotoPanel", (game.Run("tap OnNextButtonClicked"), game.Panel()).Item2);
	}
}
