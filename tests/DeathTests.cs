// When a zombie dies or the level goes wrong: death, the planning view, the rescue pack, fail and skip, restarts.
using System;
using UnityEngine;
using Xunit;

public class DeathTests : Play
{
	/// <summary>Opens the spawn panel, picks the zombie and releases it to the left, onto the spikes.</summary>
	static void ReleaseLeft(string setZombie)
	{
		Do("key Return", "wait 1", "send HUD " + setZombie, "send HUD SpawnLeftDir");
	}

	/// <summary>The level after the intro, with this many skulls on profile one.</summary>
	static void Level(string name, int skulls = 0)
	{
		PlayerPrefs.SetInt("allPlayerSkullsone", skulls);
		StartLevel(name);
		Do("wait 3");
	}

	static Level_Manager LM { get { return Level_Manager.Instance(); } }

	[Fact]
	public void AZombieThatDiesIsRecordedAndThePlanningViewOpensASecondLater()
	{
		Level("Level_0102");
		ReleaseLeft("SetZombieRunner");
		Do("wait 2.6");
		ZombieObject body = LM.ListOfDeadZombiesOnLevel[0];
		Assert.Equal(ZombieObject.st.CRASHED_SPIKES_HOR, body.zombieState);
		Assert.Empty(LM.ListOfActiveZombies);
		Assert.Equal("active", Print("DeadMarker"));
		Assert.Equal(body.transform.position.x, ResurrectionMode.Instance().deadMarker.transform.position.x);
		Assert.Equal(4, LM.allZombiesOnLevel);
		Assert.False(LM.isStrategicMode);
		Do("wait 1");
		Assert.True(LM.isStrategicMode);
		// The profile's first death shows the notice once; its OK gives the controls back.
		Assert.Equal("active", Print("firstDeadPanel(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstKillPanelone"));
		Do("click FirstDeadOK", "wait 1");
		Assert.Equal("inactive", Print("firstDeadPanel(Clone)"));
		Assert.Equal(0f, InGameHUD.Instance().hudWindowManager.fade.alpha); // closed while its backdrop still faded in
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ThePlanningViewStopsTheWorldPansZoomsPicksTheSpawnPointAndNeedsAZombieToLeave()
	{
		PlayerPrefs.SetInt("isFirstKillPanelone", 1); // the first-death notice was seen
		Level("Level_0102");
		ReleaseLeft("SetZombieRunner");
		Do("wait 4.6");
		Assert.True(LM.isStrategicMode);
		Assert.Null(GameObject.Find("firstDeadPanel(Clone)"));
		Do("key Tab", "wait 0.2");
		Assert.True(LM.isStrategicMode); // no zombie out: refused
		Camera cam = Camera.main;
		// On a level that locks the X axis, a mouse drag pans the view up and down only.
		LM.LockStrategicX = true;
		Vector3 from = cam.transform.position;
		Input.SetMousePosition(new Vector3(400, 300, 0));
		Do("key Mouse0 down", "wait 0.1");
		Input.SetMousePosition(new Vector3(300, 200, 0));
		Do("wait 0.1", "key Mouse0 up", "wait 0.5");
		Assert.Equal(from.x, cam.transform.position.x);
		Assert.True(cam.transform.position.y > from.y);
		LM.LockStrategicX = false;
		Do("key PageDown down", "wait 2", "key PageDown up", "wait 0.1");
		Assert.Equal(345f, cam.orthographicSize);
		Do("key PageUp down", "wait 2", "key PageUp up", "wait 0.1");
		Assert.Equal(60f, cam.orthographicSize);
		float x = cam.transform.position.x;
		Do("key RightArrow down", "wait 0.3", "key RightArrow up", "wait 0.5");
		Assert.True(cam.transform.position.x > x);
		// A held arrow also drives its axis, as the engine's input does: the pan keeps one speed.
		x = cam.transform.position.x;
		Do("axis Horizontal 1", "key RightArrow down", "wait 0.3", "key RightArrow up", "axis Horizontal 0", "wait 0.1");
		Assert.InRange(cam.transform.position.x - x, 130f, 150f);
		// A click on the start device opens the zombie choice there.
		Input.SetMousePosition(cam.WorldToScreenPoint(LM.startPoint.transform.position));
		Input.Press("Mouse0");
		Do("wait 1");
		Assert.True(InGameHUD.Instance().isZombiePanelOpen);
		Do("send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 1.3");
		Assert.False(LM.isStrategicMode);
		Do("key Tab", "wait 0.1");
		Assert.True(LM.isStrategicMode);
		Transform runner = LM.ListOfActiveZombies[0].transform;
		x = runner.position.x;
		Do("wait 0.5");
		Assert.Equal(x, runner.position.x);
		Do("key Tab", "wait 0.5");
		Assert.False(LM.isStrategicMode);
		Assert.True(runner.position.x > x);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheLastZombieDeadOffersTheRescuePackWhichBuysBonusZombiesAtARisingPrice()
	{
		Level("Level_0101", 5);
		ReleaseLeft("SetZombieRunner");
		Do("wait 4.5");
		Assert.Equal("active", Print("rescuePackMenu"));
		Assert.False(LM.isStrategicMode);
		Assert.Equal("5", InGameHUD.Instance().hudWindowManager.rescueMenu.cost.text);
		Do("click RescueYes", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("allPlayerSkullsone"));
		Assert.Equal("1", Print("l_RunnerStrat"));
		Assert.True(LM.isStrategicMode);
		Assert.Equal("10", InGameHUD.Instance().hudWindowManager.rescueMenu.cost.text);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void RefusingTheRescuePackFailsTheLevelAndSkippingPaysSkullsToUnlockTheNext()
	{
		Level("Level_0101", 20);
		ReleaseLeft("SetZombieRunner");
		Do("wait 4.5", "click RescueNo", "wait 1.5");
		HUD_LevelFail fail = InGameHUD.Instance().hudWindowManager.failMenu;
		Assert.Equal("active", Print("levelFailScreen"));
		Assert.Equal("soundLevelFailed", LM.SoundMainSource.clip.name);
		Assert.Equal("15", fail.cost.text);
		Do("click FailSkip", "wait 3");
		Assert.Equal(5, PlayerPrefs.GetInt("allPlayerSkullsone"));
		Assert.Equal(1, PlayerPrefs.GetInt("islvlUnlockedLevel_0101one"));
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void WithTooFewSkullsNeitherTheRescuePackNorTheSkipTakesAnything()
	{
		Level("Level_0101", 4);
		ReleaseLeft("SetZombieRunner");
		Do("wait 4.5", "click RescueYes", "wait 1");
		Assert.Equal("0", Print("l_RunnerStrat"));
		Do("click RescueNo", "wait 1.5", "click FailSkip", "wait 1");
		Assert.Equal(4, PlayerPrefs.GetInt("allPlayerSkullsone"));
		Assert.Equal("Level_0101", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheRKeyReloadsTheLevelAndSpendsARestart()
	{
		Level("Level_0102");
		Do("key R", "wait 2");
		Assert.Equal("Level_0102", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("playerRestartsone"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void SpentRestartsComeBackOnePerWaitOnlyOnceTheStoredWaitIsOver()
	{
		PlayerPrefs.SetInt("playerRestartsone", 3);
		PlayerPrefs.SetString("restartWaitTimeone", DateTime.Now.AddMinutes(10).ToBinary().ToString());
		StartMenu();
		Assert.Equal(3, PlayerPrefs.GetInt("playerRestartsone"));
		Assert.Matches("^0[89]:[0-5][0-9]$", Game_Manager.GetNumberToRestart()); // the time left
		Engine.Reset(); // the game closed and opened again a few minutes on
		Scenes.Register();
		PlayerPrefs.SetString("restartWaitTimeone", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
		StartMenu();
		Assert.Equal(4, PlayerPrefs.GetInt("playerRestartsone"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheHudShowsTheSecondChanceAndRemoveCostsOrTheFreeOnesLeft()
	{
		PlayerPrefs.SetInt("playerFreeSecondChanceResourcesone", 2);
		Level("Level_0102");
		InGameHUD hud = InGameHUD.Instance();
		Assert.Equal("2", hud.freeSecondChanceLabel.text);
		Assert.False(hud.secondChanse.costTag.activeSelf);
		Assert.Equal("1", hud.secondChanse.costLabel.text);
		Assert.True(hud.removeMenu.costTag.activeSelf);
		Assert.Equal("5", hud.removeMenu.costLabel.text);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
