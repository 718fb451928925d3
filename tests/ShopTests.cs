// The menu shop behind the edition check, goods a finished purchase credits, restarts bought with skulls, the wallet.
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// Local x; the shop's pages read 0 when in view and 1200 when moved aside.
	/// </summary>
	static float X(string name) { return Commands.Find(name).transform.localPosition.x; }

	/// <summary>
	/// Name of the function the Back button sends, which shows where Back goes from the current
	/// screen.
	/// </summary>
	static string Back { get { return Commands.Find("BackButton").GetComponent<UIButtonMessage>().functionName; } }

	/// <summary>
	/// Playback speed of the named clip on an arrow; the tests read 1 or -1 to tell its two states
	/// apart.
	/// </summary>
	static float Arrow(string name, string clip) { return Commands.Find(name).animation[clip].speed; }

	/// <summary>
	/// A profile-one saved int, or -1 when the key is absent, so the tests can tell unset from 0.
	/// </summary>
	static int Saved(string key) { return PlayerPrefs.GetInt(key + "one", -1); }

	/// <summary>The menu's world map; the edition is the example's Steam one unless the test sets another.</summary>
	static void Map(bool win81 = false, bool trial = false)
	{
		StartMenu();
		// Edition flags are set after the menu opens and before the world map is entered.
		Game_Manager.Instance().isWin81 = win81;
		MM_ShopSkulls.Instance().isTrialMode = trial;
		Do("click ButtonPlay", "wait 1");
	}

	[Fact]
	public void TheShopStaysShutInTheSteamEditionAndInATrialAndOpensInTheFullWindows81Edition()
	{
		Map();
		foreach (bool trial in new[] { false, true })
		{
			// Pass one is the Steam edition and pass two is Windows 8.1 in trial, set at the end
			// of pass one; in both, even direct ShowShop messages leave the shop buttons hidden
			// and Back leads to the title.
			Do("send MM_Manager ShowShop", "send MM_Manager ShowShopFromSkulls", "wait 1");
			Assert.Equal("inactive inactive active BackToTitle", Print("ShopButton") + " " + Print("ShopSkullsButton") + " " + Print("marker2") + " " + Back);
			Game_Manager.Instance().isWin81 = MM_ShopSkulls.Instance().isTrialMode = true;
			Do("click BackButton", "wait 1", "click ButtonPlay", "wait 1");
		}
		// Only the full Windows 8.1 edition shows both shop buttons.
		MM_ShopSkulls.Instance().isTrialMode = false;
		Do("click BackButton", "wait 1", "click ButtonPlay", "wait 1");
		Assert.Equal("active active", Print("ShopButton") + " " + Print("ShopSkullsButton"));
		Do("click ShopButton", "wait 1");
		Assert.Equal("inactive inactive ShowWorldChoose", Print("ShopButton") + " " + Print("marker2") + " " + Back);
		// The shop opens on its skull pages, with the first page in view and the second moved
		// aside.
		Assert.Equal((0f, 1200f), (X("SkullsPage1"), X("SkullsPage2")));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheShopsBookmarksAndArrowsTurnItsPagesAndItClosesAndOpensAgain()
	{
		Map(win81: true);
		Do("click ShopSkullsButton", "wait 0.5");
		Assert.Equal("inactive", Print("ShopPrev"));
		Assert.Equal(1f, Arrow("ShopNext", "MenuShopRightButton"));
		// Two Next clicks bring the second page into view; the first click is the one that
		// matters.
		Do("click ShopNext", "click ShopNext", "wait 0.5");
		Assert.Equal((1200f, 0f), (X("SkullsPage1"), X("SkullsPage2")));
		// On the last page the right arrow's clip runs at -1 and the left arrow's at 1.
		Assert.Equal((-1f, 1f), (Arrow("ShopNext", "MenuShopRightButton"), Arrow("ShopPrev", "MenuShopLeftButton")));
		Do("click ShopPrev", "click DeadlingsBookmark", "wait 0.5");
		// The Deadlings bookmark shows its first page, moves the skull pages aside and moves the
		// marker.
		Assert.Equal((1200f, 0f, 1200f), (X("SkullsPage1"), X("DeadlingsPage1"), X("DeadlingsPage2")));
		Assert.Equal("inactive active", Print("marker1") + " " + Print("marker2"));
		Do("click BundlesBookmark", "wait 0.5");
		Assert.Equal((0f, -1f), (X("BundlesPage1"), Arrow("ShopNext", "MenuShopRightButton")));
		// SkipTutorial closes the whole shop.
		Do("click SkipTutorial", "wait 1");
		Assert.Equal("inactive", Print("Shop"));
		Do("click BackButton", "wait 1", "click ShopButton", "wait 0.5");
		Assert.Equal("active active", Print("Shop") + " " + Print("marker1"));
		// Reopening returns to the first bookmark, with its first page in view.
		Assert.Equal((0f, 1200f), (X("SkullsPage1"), X("BundlesPage1")));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void AFinishedPurchaseCreditsItsGoodsAndTheMenusPanelShowsThemWhileTheStoreCallsGrantNothing()
	{
		StartMenu();
		Do("send MM_ShopSkulls BuySkulls25", "send MM_ShopSkulls BuyPowerUpBundlePack03", "send MM_ShopSkulls BuyFullVer");
		// The Buy messages credit nothing by themselves; the wallet stays at 0 and 0.
		Assert.Equal((0, 0), (Game_Manager.GetAllSkulls(), Game_Manager.GetFreeZombieResources()));
		MM_ShopSkulls shop = MM_ShopSkulls.Instance();
		// Goods come from the completion handlers called here: 25 skulls, plus the particle
		// effect.
		shop.DodanieCzaszek25();
		Assert.Equal("25", Print("playerSkulls"));
		Assert.True(Commands.Find("addSkullParti").GetComponent<ParticleSystem>().isPlaying);
		shop.DodanieZombiePack20();
		shop.DodanieBundle30();
		shop.SetUnlimitedRestarts();
		// Free zombies come to 50 = 20 from the pack + 30 from the bundle; the bundle also gives
		// 30 second chances and 30 eliminators.
		Assert.Equal("50 30 30", Print("freeZombiesLabel") + " " + Print("freeSecondChanceLabel") + " " + Print("freeEliminatorLabel"));
		Assert.Equal((25, 50, 1), (Saved("allPlayerSkulls"), Saved("playerFreeZombieResources"), Saved("isRestartUnlimited")));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void RestartsBoughtInTheMenuCostTheirPriceInSkullsAndAreRefusedWhenSkullsAreShortOrRestartsFull()
	{
		StartMenu();
		Game_Manager.SubRestart();
		// One restart was used, so the count is below full; with 0 skulls the purchase is refused,
		// leaving 4 restarts and the panel open.
		Do("send MM_Manager ShowRestartMenu", "wait 1.5", "click BuyRestarts", "wait 1.5");
		Assert.Equal(("active", 4), (Print("HUD_Restarts"), Saved("playerRestarts")));
		Game_Manager.AddSkulls(40);
		Do("click BuyRestarts", "wait 1.5");
		// With 40 skulls a restart costs 15, leaving 25 skulls and 5 restarts, and the panel
		// closes.
		Assert.Equal(("inactive", "25", 5), (Print("HUD_Restarts"), Print("playerSkulls"), Saved("playerRestarts")));
		Do("send MM_Manager ShowRestartMenu", "wait 1.5", "click BuyRestarts", "wait 1.5");
		// At 5 restarts the count is full, so the purchase is refused and the skulls stay at 25.
		Assert.Equal(("active", 25), (Print("HUD_Restarts"), Saved("allPlayerSkulls")));
		// Unlimited restarts are a store good: the menu's button closes the panel and grants nothing.
		Do("click BuyUnlimitedRestarts", "wait 1.5");
		Assert.Equal(("inactive", "active", -1), (Print("HUD_Restarts"), Print("restartInfinity"), Saved("isRestartUnlimited")));
		Game_Manager.SubRestart();
		Do("send SkullShop BuyRestarts", "send SkullShop BuyUnlimitedRestarts");
		// Through SkullShop a restart costs 15 (25 to 10) and restarts return to 5; the unlimited
		// purchase sets the flag to 1 without taking skulls.
		Assert.Equal((10, 5, 1), (Saved("allPlayerSkulls"), Saved("playerRestarts"), Saved("isRestartUnlimited")));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheWalletRefusesToGoBelowZeroAndTheMenusAndTheLevelsPanelsShowIt()
	{
		StartMenu();
		Assert.True(Game_Manager.AddSkulls(12));
		// AddSkulls reports whether it applied; taking 13 from 12 is refused and the wallet stays
		// at 12.
		Assert.False(Game_Manager.AddSkulls(-13));
		Game_Manager.AddStars(3);
		Game_Manager.SetFreeEliminatorResources(2);
		Assert.Equal("12 3 2", Print("playerSkulls") + " " + Print("playerStars") + " " + Print("freeEliminatorLabel"));
		Assert.Equal((12, 3), (Saved("allPlayerSkulls"), Saved("allPlayerStars")));
		StartLevel("Level_0101");
		// The level's HUD shows the same wallet; its star label is the object named "starts".
		Assert.Equal("12 3 2", Print("playerSkulls") + " " + Print("starts") + " " + Print("freeEliminatorLabel"));
		Assert.Equal(0, Engine.ErrorCount);
	}
}
