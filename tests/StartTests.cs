/*
 * Builds a fresh game and checks its startup log, the playing menu music, the sizes of two item
 * catalogues and the shown sound toggle.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void StartOpensTheMainMenuWithCataloguesLoadedAndMusicPlaying()
	{
		Game game = new Game();

		// The trailing newline makes this match a panel stack holding MainMenu alone, not a longer
		// path that starts with it.
		Assert.Contains("panels: MainMenu\n", game.Startup);
		Assert.Contains("sound: play menuBGSound\n", game.Startup);
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(3, GameManager.Instance.characterDictionary.Count);
		Assert.Equal(8, GameManager.Instance.necklaceDictionary.Count);
		Assert.True(game.Find("SoundOn").activeSelf);
	}
}
