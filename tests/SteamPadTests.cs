// Steam (the stand-in's records), the game controller in the menu and in a level, and the cursor.
using Steamworks;
using UnityEngine;
using Xunit;

public class SteamPadTests : Play
{
	/// <summary>A level after its intro, with the runner released to the right (it takes the brain and finishes).</summary>
	static void FinishWithRunner(string level)
	{
		StartLevel(level);
		Do("wait 3", "key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 5");
		// Five seconds is enough for the runner to take the brain in these levels; the assert
		// stops a test that would otherwise go on from an unfinished level.
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void TheLeaderboardButtonOpensTheStatsPageInTheOverlayOnlyWhileSteamRuns()
	{
		StartMenu();
		Do("click ButtonPlay", "wait 1", "click LeaderboardButton");
		// With Steam running, the page opens in the overlay and is recorded in openedPages.
		Assert.Equal(new[] { "http://steamcommunity.com/stats/YOUR_STEAM_APP_ID/achievements/" }, SteamFriends.openedPages);
		SteamManager.s_instance.isSteamworksOn = false;
		Do("click LeaderboardButton");
		// With Steamworks off the second click opens nothing, so only the first page is recorded.
		Assert.Single(SteamFriends.openedPages);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void FinishingLevel0103WithNoDeathUnlocksTheSecondZombieAndTheNoDeathAchievements()
	{
		FinishWithRunner("Level_0103");
		// The sorted set compares regardless of unlock order; exactly these two achievements are
		// unlocked.
		Assert.Equal(new[] { "ACH_PACIFIST", "ACH_UNLOCK_ZOMBIE_02" }, new System.Collections.Generic.SortedSet<string>(SteamUserStats.achievements));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ADeathUnlocksTheFirstKillAndTheLevelThenEndsWithoutTheNoDeathOne()
	{
		StartLevel("Level_0102");
		// Sent left, the runner dies within 3.6 s, which unlocks the first-kill achievement and
		// counts one kill.
		Do("wait 3", "key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnLeftDir", "wait 3.6");
		Assert.Equal(new[] { "ACH_KILL_FIRST" }, SteamUserStats.achievements);
		Assert.Equal(1, AchievementManager.Instance().zombieKilled);
		// FirstDeadOK dismisses the death notice; the second runner then finishes the level, but
		// the no-death achievement is not granted.
		Do("click FirstDeadOK", "wait 1", "key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 5");
		Assert.True(InGameHUD.Instance().isLevelComplete);
		Assert.DoesNotContain("ACH_PACIFIST", SteamUserStats.achievements);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void LevelTwosHintWaitsForItsTutorialAndShowsThePCOrThePadVersion()
	{
		StartMenu();
		// Loaded without StartLevel, so the tutorial is not closed automatically and the hint can
		// be seen waiting.
		Game_Manager.LoadLevel("Level_0102");
		Do("wait 1.5");
		Assert.Equal("active", Print("Tutorial"));
		Assert.Equal("inactive", Print("_content"));
		// The hint content appears only once the tutorial has closed, in its PC version.
		Do("click TutorialClose", "wait 3");
		Assert.Equal("inactive", Print("Tutorial"));
		Assert.Equal("active", Print("_content"));
		Assert.Equal("active", Print("pctut"));
		// Any pad button swaps the hint to its pad version.
		Do("button Jump", "wait 0.5");
		Assert.Equal("active", Print("xboxtut"));
		Assert.Equal("inactive", Print("pctut"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void InALevelThePadPicksTheNextZombieTypeReleasesItAndSpeedsUp()
	{
		StartLevel("Level_0102");
		// The pad's pause hint stays hidden until the pad is used.
		Assert.Equal("inactive", Print("xboxPause"));
		Do("wait 3", "button Jump", "wait 0.5");
		Assert.Equal("active", Print("uiXboxStart"));
		Assert.Equal("active", Print("xboxPause"));
		// The bumper picks the type after the runner, the crawler; the trigger releases it and, held, speeds up.
		Do("button ChangeZombieRight", "wait 0.1", "axis TriggerRight 1", "wait 0.1");
		// The crawler count drops to 0 while runners stay at 2, so the released zombie is the
		// crawler, and it is the only one on the field.
		Assert.Equal("0", Print("crawlerLabel"));
		Assert.Equal("2", Print("runnerLabel"));
		Assert.Single(Level_Manager.Instance().ListOfActiveZombies);
		// A held trigger also speeds the game to 1.6; letting go returns it to 1.
		Assert.Equal(1.6f, Time.timeScale);
		Do("axis TriggerRight 0", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ThePadsNextLevelOnTheLastLevelsWinScreenPlaysTheOutro()
	{
		// Level_0415's next level is the outro scene.
		FinishWithRunner("Level_0415");
		// The pad's buttons on the win screen answer after 0.9 s; A is the next level.
		Do("wait 1", "button Jump", "wait 0.5");
		Assert.Equal("CutSceneOutro", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void InTheMenuThePadMovesBetweenWorldsAndPlaysTheSelectedLevel()
	{
		StartMenu();
		// The first press switches the menu to the controller (its panels swap); the next ones act.
		Do("click ButtonPlay", "wait 1", "button ChangeZombieRight", "wait 0.1");
		// The first press only swaps the panels to the pad's world buttons.
		Assert.Equal("active", Print("xboxWorldSelectButtons"));
		Do("button ChangeZombieRight", "wait 0.1");
		// The next press moves to the following world, showing PrevWorld; moving left hides it
		// again.
		Assert.Equal("active", Print("PrevWorld"));
		Do("button ChangeZombieLeft", "wait 0.1");
		Assert.Equal("inactive", Print("PrevWorld"));
		Do("button Jump", "wait 0.5");
		// A plays the selected level in the first world, which opens with CutScene01.
		Assert.Equal("CutScene01", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void OnlyThePadLeavesTheTitleStepsOnePushALevelAndPlaysTheOneSteppedTo()
	{
		// Profile one has the first four levels unlocked.
		foreach (string level in new[] { "Level_0101", "Level_0102", "Level_0103", "Level_0104" }) PlayerPrefs.SetInt("islvlUnlocked" + level + "one", 1);
		StartMenu();
		// The first press switches the menu to the controller; A then submits Play, which starts selected.
		Do("button Jump", "wait 0.1", "button Jump", "wait 1.5");
		// The selection starts on Level_0105.
		Assert.Equal("LevelSelect_Btn_Selected", Print("Level_0105"));
		// A held axis steps only once: half a second at -1 moves one level, and a release and
		// second push moves one more, so 0105 goes to 0104 and then 0103.
		Do("axis Horizontal -1", "wait 0.5", "axis Horizontal 0", "wait 0.1", "axis Horizontal -1", "wait 0.1", "axis Horizontal 0", "button Jump", "wait 0.5");
		Assert.Equal("Level_0103", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void InTheMenuThePadHidesTheSettingsControlsAndQuitPanelsMouseButtonsAndTheMouseBringsThemBack()
	{
		StartMenu();
		Do("click SettingsButton", "button Jump", "wait 0.1");
		// Using the pad hides the mouse Back buttons in settings and shows the pad's settings
		// panel.
		Assert.Equal("inactive inactive active", Print("SettingsBack") + " " + Print("ControlsBack") + " " + Print("xboxSettingsMenu"));
		// The first Fire2 leaves settings; the second, at the title, opens the quit panel in its
		// pad form.
		Do("button Fire2", "wait 0.5", "button Fire2", "wait 0.1");
		Assert.Equal("inactive active", Print("QuitYes") + " " + Print("xboxQuitMenu"));
		Do("key Mouse0", "wait 0.1");
		// A mouse click brings back the mouse buttons, including ControlsBack.
		Assert.Equal("active inactive active", Print("QuitYes") + " " + Print("xboxQuitMenu") + " " + Print("ControlsBack"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void InALevelThePadSwapsThePauseButtonsAndTheControlHintsAndTheMouseSwapsThemBack()
	{
		StartLevel("Level_0101");
		Assert.Equal("active inactive", Print("controlPC") + " " + Print("controlXbox"));
		// The pad's Start button pauses and swaps the control hints and pause buttons to their pad
		// versions.
		Do("wait 3", "button Start", "wait 0.5");
		Assert.Equal("inactive active inactive active", Print("controlPC") + " " + Print("controlXbox") + " " + Print("ResumeButton") + " " + Print("xboxPause"));
		Do("key Mouse0", "wait 0.1");
		// A mouse click swaps the hints and pause buttons back to their PC versions.
		Assert.Equal("active inactive active inactive", Print("controlPC") + " " + Print("controlXbox") + " " + Print("ResumeButton") + " " + Print("xboxPause"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheCursorHidesForThePadComesBackWithTheMouseAndReturnPlaysTheLevel()
	{
		StartMenu();
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		UICamera ui = UICamera.Instance();
		Do("click ButtonPlay", "wait 1", "axis TriggerRight 1", "wait 0.1", "axis TriggerRight 0");
		// Using the trigger on the map switches the UI to the controller and hides the cursor.
		Assert.False(Screen.showCursor);
		Assert.True(ui.useController);
		Assert.False(ui.useMouse);
		Do("key Mouse0", "wait 0.1");
		// A mouse click switches back, showing the cursor again.
		Assert.True(Screen.showCursor);
		Assert.True(ui.useMouse);
		Assert.False(ui.useController);
		// Return plays the selected level, which opens with CutScene01, the same as the pad's A
		// does.
		Do("key Return", "wait 0.5");
		Assert.Equal("CutScene01", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
