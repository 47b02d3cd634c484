/*
 * Builds a fresh Game and checks the catalogues that GameManager holds. In each of nine item
 * catalogues, keys "0" to "7" have the first three free and the other five locked. The characters
 * are Coco, Daisy and Cleo, and only Coco is unlocked. An unlock set through GameManager is also
 * seen through DataProvider and cannot be locked again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CatalogueTests
{
	[Fact]
	public void FirstThreeItemsAreFreeAndOnlyCocoIsUnlocked()
	{
		new Game();
		GameManager manager = GameManager.Instance;
		var catalogues = new[] { manager.blushonDictionary, manager.earRingsDictionary, manager.eyeBrowDictionary, manager.mascaraDictionary,
			manager.hairsDictionary, manager.lensDictionary, manager.lipsDictionary, manager.necklaceDictionary, manager.eyeLashesDictionary };

		foreach (Dictionary<string, BaseItem> catalogue in catalogues)
			Assert.Equal(new[] { false, false, false, true, true, true, true, true }, Enumerable.Range(0, 8).Select(i => catalogue[i.ToString()].isLocked));
		Assert.Equal(new[] { "Coco", "Daisy", "Cleo" }, manager.characterDictionary.Values.Select(c => c.itemName));
		Assert.Equal(new[] { false, true, true }, manager.characterDictionary.Values.Select(c => c.isLocked));
	}

	[Fact]
	public void SavedUnlockIsNeverRelocked()
	{
		new Game();
		GameManager.Instance.hairsDictionary["4"].isLocked = false;

		Assert.False(DataProvider.GetHairsDictionary()["4"].isLocked);
		// Writing true after an unlock is asserted to leave the item unlocked.
		GameManager.Instance.hairsDictionary["4"].isLocked = true;
		Assert.False(GameManager.Instance.hairsDictionary["4"].isLocked);
		// Lens item "4" stays locked, so an unlock applies only to its own catalogue.
		Assert.True(DataProvider.GetLensDictionary()["4"].isLocked);
	}
}
