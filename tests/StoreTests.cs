/*
 * Drives the store screen with tap and wait commands, then checks the text each run prints and the
 * game state it leaves. A watched video unlocks one character and greys its button on the next
 * visit. The other two categories only close the store. The unlock-everything purchase changes
 * nothing when unpaid, and when paid it unlocks the catalogues and disables the buy button.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void WatchingForDaisyUnlocksHerAndGreysTheButton()
	{
		Game game = new Game();
		// Opening the store logs an analytics screen event before the panel path, which shows
		// Store stacked over MainMenu.
		Assert.Contains("analytics: screen StoreScreen\npanels: MainMenu > Store\n", game.Run("tap OnStoreClicked"));

		string watched = game.Run("tap OnCategoryOneClicked WatchVideo");
		Assert.Contains("ad: rewarded video watched\n", watched);
		// The congratulation popup is the last line printed, and it sits directly over MainMenu
		// because Store has left the path.
		Assert.EndsWith("panels: MainMenu > CongratzPopup\n", watched);
		Assert.Equal("Daisy", game.Find("Name").GetComponent<UILabel>().text);
		Assert.False(GameManager.Instance.characterDictionary["1"].isLocked);

		// Waiting six seconds lets the popup close before the store is reopened to show the greyed
		// button.
		game.Run("wait 6", "tap OnStoreClicked");
		Assert.Equal("watchVideoButtonGreyed", game.Texture("WatchVideo").mainTexture.name);
		// A disabled button prints only that it is disabled, with no sound and no panel change.
		Assert.Equal("WatchVideo is disabled\n", game.Run("tap OnCategoryOneClicked WatchVideo"));
		Assert.Equal("sound: play once buttonClickSound\npanels: MainMenu\n", game.Run("tap OnCloseButtonClicked"));
	}

	[Fact]
	public void CategoriesTwoAndThreeOnlyCloseTheStore()
	{
		Game game = new Game();
		foreach (string handler in new[] { "OnCategoryTwoClicked", "OnCategoryThreeClicked" })
		{
			game.Run("tap OnStoreClicked");
			Assert.Equal("sound: play once buttonClickSound\npanels: MainMenu\n", game.Run("tap " + handler));
		}
	}

	[Fact]
	public void UnpaidPurchaseChangesNothing()
	{
		Game game = new Game();
		string output = game.Run("tap OnStoreClicked", "tap OnUnlockEverythingClicked");

		// With no paid answer, billing logs not paid and the store still closes back to MainMenu.
		Assert.Contains("billing: example.studio.spasalon.unlockeverything not paid\n", output);
		Assert.EndsWith("panels: MainMenu\n", output);
		Assert.False(InAppPurchases.Instance.EverythingUnlocked);
		Assert.True(GameManager.Instance.hairsDictionary["7"].isLocked);
		game.Run("tap OnStoreClicked");
		Assert.True(game.Find("Buy").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void PaidPurchaseUnlocksEverything()
	{
		Game game = new Game();
		// This comes before the taps because it sets how billing answers the purchase that
		// follows.
		Billing.AnswerPaidInThisTest();

		Assert.Contains("panels: MainMenu > StoreCongratzPopup\n", game.Run("tap OnStoreClicked", "tap OnUnlockEverythingClicked"));
		Assert.True(InAppPurchases.Instance.EverythingUnlocked);
		foreach (var catalogue in new[] { GameManager.Instance.eyeLashesDictionary, GameManager.Instance.characterDictionary })
			foreach (BaseItem item in catalogue.Values)
				Assert.False(item.isLocked);
		// The necklace unlock is checked through its saved preference; the default of True makes a
		// missing key fail the check.
		Assert.Equal("False", PlayerPrefs.GetString("7_Necklace", "True"));

		// The popup stays for six seconds: after 5.9 no panel change is logged, and the further
		// 0.1 returns to MainMenu.
		Assert.DoesNotContain("panels:", game.Run("wait 5.9"));
		Assert.Contains("panels: MainMenu\n", game.Run("wait 0.1"));
		game.Run("tap OnStoreClicked");
		Assert.False(game.Find("Buy").GetComponent<UIButton>().isEnabled);
		Assert.Equal("buyButtonGreyed", game.Texture("Buy").mainTexture.name);
	}
}
