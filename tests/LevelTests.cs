// Playing a level: the start, choosing and releasing zombies, their walk, the brain, the finish, the end panel and its buttons.
using SmoothMoves;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>Opens the spawn panel, picks the zombie ("Runner"...) and releases it ("Right" or "Left").</summary>
	static void Release(string zombie, string dir)
	{
		// Builds the HUD messages from the words: ("Runner", "Left") sends SetZombieRunner and
		// then SpawnLeftDir.
		Do("key Return", "wait 1", "send HUD SetZombie" + zombie, "send HUD Spawn" + dir + "Dir");
	}

	/// <summary>The level after its intro.</summary>
	static void Level(string name)
	{
		StartLevel(name);
		Do("wait 3");
	}

	/// <summary>A runner released to the right takes the brain and reaches the finish; the end panel has shown all.</summary>
	static void WinFast()
	{
		Release("Runner", "Right");
		Do("wait 9");
	}

	static Level_Manager LM { get { return Level_Manager.Instance(); } }

	static string EndPanel()
	{
		// Time, points and brains as shown, e.g. "0:02 66380 1 / 1".
		return Print("labelTime") + " " + Print("labelPoints") + " " + Print("labelBrainPoint");
	}

	[Fact]
	public void ALevelStartsInPlanningWithItsZombiesCountedTheIntroInItsLanguageAndTheClockStopped()
	{
		// The Steam language is set before the level loads; brazilian picks the intro's Show_BRA
		// animation.
		Steamworks.SteamApps.gameLanguage = "brazilian";
		StartLevel("Level_0102");
		Assert.True(InGameHUD.Instance().levelStartAnim.GetComponent<BoneAnimation>().IsPlaying("Show_BRA"));
		Do("wait 3");
		// Level_0102 starts with two runners and one each of crawler, gas and sleep.
		Assert.Equal("2 1 1 1", Print("l_RunnerStrat") + " " + Print("l_CrawlerStrat") + " " + Print("l_GasStrat") + " " + Print("l_SleepStrat"));
		Assert.Equal("0 / 1", Print("brainsLabel"));
		Assert.True(LM.isStrategicMode);
		// The clock stays at 0:00 in planning and is running after the release, showing 0:01 here.
		Assert.Equal("0:00", Print("timeLabel"));
		Release("Runner", "Right");
		Do("wait 1.5");
		Assert.Equal("0:01", Print("timeLabel"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ReleasingTheLastRunnerStartsTheDeviceSendsItRightUnderTheCameraAndHidesItsButton()
	{
		Level("Level_0101");
		GameObject runnerButton = LM.strategicMode.s_ChooseSpawn_HUD.GetComponent<HUD_ZombiePanelAnim>().runnerButton;
		Do("key Return", "wait 1");
		// activeInHierarchy shows the open panel with the button in it; after releasing the only
		// runner, the button itself is switched off.
		Assert.True(runnerButton.activeInHierarchy);
		Do("send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 0.1");
		// The device's Start animation plays at once; the runner appears about a second later,
		// moving right, as the camera's target.
		Assert.True(LM.startPoint.anim.IsPlaying("Start"));
		Assert.Equal("0", Print("l_RunnerStrat"));
		Assert.False(runnerButton.activeSelf);
		Do("wait 1.2");
		ZombieObject runner = LM.ListOfActiveZombies[0];
		Assert.True(runner.moveRight);
		Assert.Same(runner.transform, CameraFollow.Instance().target);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheSpawnPanelsButtonsAndArrowsAndTheTopBarsIconsChooseAndReleaseZombiesByClicks()
	{
		Level("Level_0102");
		// The same choice by clicks: runnerButton then arrowRight releases one of the two runners.
		Do("key Return", "wait 1", "click runnerButton", "click arrowRight", "wait 0.1");
		Assert.Equal("1", Print("l_RunnerStrat"));
		// A top bar icon opens the panel with its type chosen.
		Do("click icoStratCrawler", "wait 0.5", "click arrowLeft", "wait 0.1");
		Assert.Equal("0", Print("l_CrawlerStrat"));
		Assert.Equal(2, LM.ListOfActiveZombies.Count);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void AZombieFallsToTheFloorTurnsAtABodyAndStandsStillInPause()
	{
		Level("Level_0102");
		Release("Runner", "Left");
		// The first runner released left dies and the first-death notice is closed; the second
		// falls down and left, turns right at the body and walks on the floor at y -30.
		Do("wait 3.6", "click FirstDeadOK", "wait 1");
		Release("Runner", "Left");
		Do("wait 1.1");
		Transform runner = LM.ListOfActiveZombies[0].transform;
		Vector3 start = runner.position;
		Do("wait 0.5");
		Assert.True(runner.position.y < start.y && runner.position.x < start.x);
		Do("wait 3");
		Assert.True(LM.ListOfActiveZombies[0].moveRight);
		Assert.Equal(-30f, runner.position.y);
		// Escape pauses: the runner's x holds for a second, and ResumeButton sets it moving right
		// again.
		Do("key Escape", "wait 0.1");
		float x = runner.position.x;
		Do("wait 1");
		Assert.Equal(x, runner.position.x);
		Do("click ResumeButton", "wait 1");
		Assert.True(runner.position.x > x);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TakingTheBrainCountsItAndFillsTheBrainStar()
	{
		Level("Level_0102");
		Release("Runner", "Right");
		Do("wait 2");
		// Two seconds after a right release the brain is taken: its object is off, none remain and
		// the left star is full.
		Assert.Equal("inactive", Print("Brain"));
		Assert.Equal(0, LM.brainsOnLevel);
		Assert.Equal("1 / 1", Print("brainsLabel"));
		Assert.Equal(1f, InGameHUD.Instance().starLeft.fillAmount);
		Assert.True(InGameHUD.Instance().starAllleft.gameObject.activeSelf);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheEndPanelScoresAFastRunAndASlowOneByTheFormulaAndKeepsTheBest()
	{
		Level("Level_0102");
		WinFast();
		// 2000 + 2000 (all brains) + 2000 (gold time) + 2000 (both) + 500 a brain + 20 x bonus time,
		// Level_Manager's (par 30 - 2 s) x 100 + 94 hundredths: 8500 + 20 x 2894.
		Assert.Equal("0:02 66380 1 / 1", EndPanel());
		SpawnLevelComplete end = InGameHUD.Instance().spawnLevelComplete;
		Assert.True(end.animStar02.gameObject.activeSelf && end.animStar03.gameObject.activeSelf);
		Assert.Equal("active", Print("newPersonalRecord"));
		Assert.Equal("active inactive active", Print("skull03") + " " + Print("skull02") + " " + Print("finRun03"));
		Assert.Equal(66380, PlayerPrefs.GetInt("playerScoreLevel_0102one"));
		foreach (string key in new[] { "islvlComplete", "islvlBrainMax", "islvlGoldTime", "islvlUnlocked" })
			Assert.Equal(1, PlayerPrefs.GetInt(key + "Level_0102one"));
		// The win is saved on profile one: three stars and three skulls in all.
		Assert.Equal(3, PlayerPrefs.GetInt("allPlayerStarsone"));
		Assert.Equal(3, PlayerPrefs.GetInt("allPlayerSkullsone"));
		Assert.True(Steamworks.SteamUserStats.achievements.Contains("ACH_PACIFIST"));

		// Again, with a death first and past par: no gold time, no record, no new stars, no reward.
		Do("click ButtonRestartLevel", "wait 3", "click TutorialClose", "wait 3");
		// After the restart's tutorial is closed, a runner dies to the left and the 27-second wait
		// pushes the win past par.
		Release("Runner", "Left");
		Do("wait 3.6", "click FirstDeadOK", "wait 27");
		WinFast();
		// 4500 is 2000 + 2000 for all brains + 500 for the one brain, with no gold time, no
		// both-bonus and no bonus time.
		Assert.Equal("0:34 4500 1 / 1", EndPanel());
		end = InGameHUD.Instance().spawnLevelComplete;
		Assert.True(end.animStarNoGold03.gameObject.activeSelf && !end.animStar03.gameObject.activeSelf);
		Assert.Equal("inactive inactive", Print("newPersonalRecord") + " " + Print("skull01"));
		// The lower score leaves the saved best and the skulls as they were; the restart button
		// has spent one restart, leaving 4.
		Assert.Equal(66380, PlayerPrefs.GetInt("playerScoreLevel_0102one"));
		Assert.Equal(3, PlayerPrefs.GetInt("allPlayerSkullsone"));
		Assert.Equal(4, PlayerPrefs.GetInt("playerRestartsone"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheEndPanelLeadsToTheNextLevelThroughTheMenuOrBackToTheMenu()
	{
		Level("Level_0102");
		WinFast();
		// Next level goes through the menu with Level_0103 selected, and PlayLevel then loads it.
		Do("click ButtonNextLevel", "wait 6");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal("LevelSelect_Btn_Selected", Print("Level_0103"));
		Do("click PlayLevel", "wait 4");
		Assert.Equal("Level_0103", Application.loadedLevelName);
		Do("wait 3");
		WinFast();
		// The end panel's select button returns straight to the menu.
		Do("click ButtonSelectLevel", "wait 3");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
