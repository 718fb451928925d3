// In a level: the pause menu and its panels, the speed-up, the in-level shop and buying more zombies.
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	/// <summary>
	/// Read on each use, so it follows whichever level's Level_Manager is loaded.
	/// </summary>
	static Level_Manager LM { get { return Level_Manager.Instance(); } }

	/// <summary>
	/// x of the first active zombie; the tests compare two reads to tell movement from a hold.
	/// </summary>
	static float X { get { return LM.ListOfActiveZombies[0].transform.position.x; } }

	/// <summary>Level_0101 with its runner released to the right and walking towards the brain.</summary>
	static void Walking()
	{
		StartLevel("Level_0101");
		// After the intro, Return starts play and the HUD sends a runner to the right; 1.5 s later
		// it is walking, so X keeps changing.
		Do("wait 3", "key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 1.5");
	}

	[Fact]
	public void EscapeHoldsTheZombieAndTheClockUntilResume()
	{
		Walking();
		// While paused, both the zombie's x and the clock label must stay the same over two
		// seconds.
		Do("key Escape", "wait 1");
		float x = X;
		string clock = Print("timeLabel");
		Do("wait 2");
		Assert.Equal(x, X);
		Assert.Equal(clock, Print("timeLabel"));
		// Resume hides its button; 1.5 s later the zombie has moved on and the clock has advanced.
		Do("click ResumeButton", "wait 1.5");
		Assert.Equal("inactive", Print("ResumeButton"));
		Assert.True(X > x);
		Assert.NotEqual(clock, Print("timeLabel"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheOptionsSwitchesTurnTheLevelsMusicAndSoundOffAndTheyStayOffAfterResume()
	{
		Walking();
		Do("key Escape", "wait 1", "click OptionsButton", "click MusicCheckbox", "click SoundCheckbox", "click OptionsBack");
		// The options switches show unchecked, and Back returns to the pause menu with Resume
		// shown.
		Assert.Equal("unchecked unchecked active", Print("MusicCheck") + " " + Print("SoundCheck") + " " + Print("ResumeButton"));
		Do("click ResumeButton", "wait 1.5");
		Assert.False(LM.ListOfActiveZombies[0].isPaused);
		Assert.True(LM.SoundMusicSource.mute);
		// Muting reaches the zombie's own audio sources as well as the level's music.
		Assert.True(LM.ListOfActiveZombies[0].myAudioSources[0].mute);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ControlsAndTutorialsOpenFromThePauseMenuAndCloseBackToIt()
	{
		Walking();
		Do("key Escape", "wait 1", "click ControlsButton");
		// Each sub-panel hides Resume while open, and its Back button brings the pause menu back.
		Assert.Equal("active inactive", Print("ControlsBack") + " " + Print("ResumeButton"));
		Do("click ControlsBack", "click TutorialsButton");
		Assert.Equal("active inactive", Print("TutorialsBack") + " " + Print("ResumeButton"));
		Do("click TutorialsBack");
		Assert.Equal("inactive active", Print("TutorialsBack") + " " + Print("ResumeButton"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void RestartAndLevelSelectInThePauseMenuReloadTheLevelAndOpenTheMenu()
	{
		Walking();
		Do("key Escape", "wait 1", "click RestartButton", "wait 1");
		Assert.Equal("Level_0101", Application.loadedLevelName);
		// Restart reloads the level from the start, with the clock at 0:00 and one runner again.
		Assert.Equal("0:00 1", Print("timeLabel") + " " + Print("l_RunnerStrat"));
		Do("wait 3", "key Escape", "wait 1", "click LevelSelectButton", "wait 1");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ShiftAndTheSpeedButtonRunTheGameAtOnePointSixWhileHeld()
	{
		Walking();
		float x = X;
		Do("wait 0.5");
		// The distance covered in 0.5 s at normal speed.
		float normal = X - x;
		Do("key LeftShift down", "wait 0.5");
		Assert.Equal(1.6f, Time.timeScale);
		// X - x now spans 0.5 s normal plus 0.5 s at 1.6; if normal is 1.0, the total is 2.6 and
		// (2.6 - 1.0) / 1.0 = 1.6, with the range allowing for frame timing.
		Assert.InRange((X - x - normal) / normal, 1.5f, 1.65f);
		Do("key LeftShift up", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		GameObject button = InGameHUD.Instance().animSpeedButton.gameObject;
		// The HUD's speed button speeds the game only while it is pressed.
		UICamera.Press(button, true);
		Assert.Equal(1.6f, Time.timeScale);
		UICamera.Press(button, false);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void MoreRunnerTakesAFreeCreditThenASkullAndIsRefusedWithNeitherOrAtFifteen()
	{
		StartLevel("Level_0101");
		Do("wait 3");
		Game_Manager.AddSkulls(1);
		Game_Manager.SetFreeZombieResources(1);
		string Counts() { return Print("l_RunnerStrat") + " " + Print("freeZombiesLabel") + " " + Print("playerSkulls"); }
		// A free credit is spent first (runners 2, credits 0, skulls 1), then a skull (3, 0, 0),
		// and the third click is refused with neither left.
		Do("click MoreRunner");
		Assert.Equal("2 0 1", Counts());
		Do("click MoreRunner");
		Assert.Equal("3 0 0", Counts());
		Do("click MoreRunner");
		Assert.Equal("3 0 0", Counts());
		Game_Manager.SetFreeZombieResources(13);
		for (int i = 0; i < 13; i++) Do("click MoreRunner");
		// With 13 credits, 12 clicks take the runners from 3 to 15 and the last is refused,
		// leaving 1 credit, which is saved for profile one.
		Assert.Equal("15 1 0", Counts());
		Assert.Equal(1, PlayerPrefs.GetInt("playerFreeZombieResourcesone"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheShopHoldsTheGameFromPlayAndFromThePauseMenuAndPlayGoesOnAfter()
	{
		Walking();
		// Opening the shop during play holds the zombie, and leaving it lets the zombie walk
		// again.
		Do("click ShopButton", "wait 1");
		float x = X;
		Do("wait 1");
		Assert.Equal(x, X);
		Do("click ShopExit", "wait 0.2");
		Assert.True(X > x);
		Do("key Escape", "wait 1", "click PauseShopButton", "wait 0.5");
		// From the pause menu the shop replaces it; closing the shop returns to the pause menu,
		// and the zombie stays held until Resume.
		Assert.Equal("active inactive", Print("ShopExit") + " " + Print("ResumeButton"));
		x = X;
		Do("wait 1");
		Assert.Equal(x, X);
		Do("click ShopExit");
		Assert.Equal("inactive active", Print("ShopExit") + " " + Print("ResumeButton"));
		Do("click ResumeButton", "wait 1");
		Assert.True(X > x);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
