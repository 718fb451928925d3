// The camera, the level-map path, the small effect and layout components, the boot helpers and the debug overlays.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : Play
{
	static Transform T(string name) { return Commands.Find(name).transform; }
	/// <summary>
	/// Reads the alpha of the shared material's _TintColor; in this harness's Material a colour
	/// never set reads as (0,0,0,0), so an untouched marker gives 0.
	/// </summary>
	static float Tint(string name) { return Commands.Find(name).renderer.sharedMaterial.GetColor("_TintColor").a; }
	/// <summary>
	/// The first zombie out; valid only after a release has spawned one.
	/// </summary>
	static ZombieObject Runner { get { return Level_Manager.Instance().ListOfActiveZombies[0]; } }

	static void Release()
	{
		// Return opens the spawn panel, and the one-second wait lets it open before the runner is
		// chosen and sent right.
		Do("key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnRightDir");
	}

	/// <summary>What the game logs while the lines run.</summary>
	static string Logged(params string[] lines)
	{
		// The console writer is swapped for a StringWriter and put back in finally, so a failing
		// line cannot leave later tests writing into this log.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Do(lines); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	[Fact]
	public void TheCameraLooksAheadKeepsToItsRegionAndTheLevelAndTakesTheBackgroundAndEdgesAlong()
	{
		StartLevel("Level_0101");
		Transform cam = Camera.main.transform;
		// After the 3-second intro the view is in planning; holding RightArrow for 1.2 s pans it
		// to the level's right limit.
		Do("wait 3", "key RightArrow down", "wait 1.2", "key RightArrow up");
		Assert.Equal(500 - 100 * 16 / 9f, cam.position.x, 1); // the level's right end, at the planning zoom (size 100)
		Assert.Equal("active", Print("strategicBackground"));
		Release();
		Do("wait 1.4");
		// While the runner walks, the camera leads it by 10 to 30 units.
		Assert.InRange(cam.position.x - Runner.transform.position.x, 10f, 30f);
		Do("wait 1");
		Assert.Equal(75f, cam.position.x, 0); // the region's middle; its depth marker (y -20) at the view's bottom
		Assert.Equal(40f, cam.position.y);
		// Each background layer sits at the camera's x times its own factor, minus 2500: at camera
		// x 75, layer1 is near 37.5 - 2500 = -2462.5 and layer2 near 60 - 2500 = -2440, within one
		// unit.
		Assert.InRange(T("layer1").position.x, 75 * 0.5f - 2501, 75 * 0.5f - 2499);
		Assert.InRange(T("layer2").position.x, 75 * 0.8f - 2501, 75 * 0.8f - 2499);
		Assert.Equal("inactive", Print("strategicBackground"));
		// The edge markers sit 54 below and 60 above the camera's y of 40, at -14 and 100.
		Assert.Equal(new Vector2(40 - 54, 40 + 60), new Vector2(T("ViewBottom").position.y, T("ViewTop").position.y));
		// Tab back into planning centres the view on the runner within 1.5 units and leaves
		// CameraFollow with no target.
		Do("key Tab", "wait 1");
		Assert.InRange(cam.position.x - Runner.transform.position.x, -1.5f, 1.5f);
		Assert.Null(CameraFollow.Instance().target);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void BackFromAFirstPassThePathToTheNextLevelLightsDotByDotWithItsSoundThenUnlocksIt()
	{
		StartLevel("Level_0101");
		Do("wait 3");
		Release();
		Do("wait 9", "click ButtonSelectLevel");
		// Frames are stepped until the menu is loaded, capped at 500, so a load that never ends
		// fails the asserts below instead of looping.
		for (int frame = 0; frame < 500 && Application.loadedLevelName != "02_Start"; frame++) Engine.Frame();
		Lines path = Commands.Find("Level_0101").GetComponent<MM_LevelStats>().lineToNext;
		AudioSource sound = LevelSelectMusic.Instance().audioSource;
		// Joins the path's dot sprite names with their first eight characters cut off, giving
		// words such as Locked or Unlocked.
		Func<string> dots = () => string.Join(" ", path.points.Select(p => p.GetComponent<UISprite>().spriteName.Substring(8)));
		Do("wait 0.1");
		// The path lights from the first dot on: none at 0.1 s with the looping draw sound, one by
		// 0.3 s, and all three by 0.9 s, when the sound switches and Level_0102 becomes the
		// selected button.
		Assert.Equal("Locked Locked Locked", dots());
		Assert.Equal("Minimap_draw_path_loop", sound.clip.name);
		Assert.Equal("LevelSelect_Btn_Locked", Print("Level_0102"));
		Do("wait 0.2");
		Assert.Equal("Unlocked Locked Locked", dots());
		Do("wait 0.6");
		Assert.Equal("Unlocked Unlocked Unlocked", dots());
		Assert.Equal("Minimap_show_new_level", sound.clip.name);
		Assert.Equal("LevelSelect_Btn_Selected", Print("Level_0102"));
		// Moved past the right end, the map is pulled back to x 260 within 0.3 s.
		T("DragMap").localPosition = new Vector3(500, 0, 0); // dragged past the map's right end
		Do("wait 0.3", "send MapDeco ShowDeco");
		Assert.Equal(260f, T("DragMap").localPosition.x);
		Assert.Equal("active inactive", Print("activeDeco") + " " + Print("hideDeco"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void EffectsFadeTurnAndPulseThePooledPuffSwitchesOffAndOneOffBurstsGoAway()
	{
		StartMenu();
		// The mega skull burst is present 1.3 s after it plays and gone 0.2 s later.
		Do("send MM_Manager PlayPartiAddSkullMega", "wait 1.3");
		Assert.NotNull(Commands.Find("specialPartiAddSkull(Clone)"));
		Do("wait 0.2");
		Assert.Null(Commands.Find("specialPartiAddSkull(Clone)"));
		StartLevel("Level_0101");
		Do("wait 3");
		Assert.Equal(Vector3.zero, T("StartSign").localScale);
		Assert.Equal(9, T("Gear").gameObject.layer);
		Quaternion turn = T("Gear").rotation;
		Vector3 glow = T("BrainGlow").localScale;
		// A 0.02 s step is enough for the gear to turn and the brain glow to change scale.
		Do("wait 0.02");
		Assert.NotEqual(turn, T("Gear").rotation);
		Assert.NotEqual(glow, T("BrainGlow").localScale);
		Assert.Equal("Key_Tab", Print("KeyHint"));
		Release();
		Do("wait 1.1");
		Assert.Equal(0f, Tint("FinishMarker")); // hidden since the zombie choice
		// Single also checks that the pool holds exactly one startDevParticle puff.
		GameObject puff = Particle_Manager.Instance().metaParticleDictionary["startDevParticle"].Single();
		Assert.True(puff.activeSelf && puff.particleSystem.isPlaying);
		// In planning both markers fade to half tint within 1.1 s and the puff is switched off.
		Do("key Tab", "wait 1.1");
		Assert.Equal(0.5f, Tint("FinishMarker"), 2);
		Assert.Equal(0.5f, Tint("StartMarker(Clone)"), 2);
		Assert.False(puff.activeSelf);
		// Three seconds after leaving planning the runner has finished; the skull bursts under
		// particleAddSkullPos are gone 2.5 s later.
		Do("key Tab", "wait 3");
		Assert.True(InGameHUD.Instance().isLevelComplete);
		Assert.True(T("particleAddSkullPos").childCount > 0);
		Do("wait 2.5");
		Assert.Equal(0, T("particleAddSkullPos").childCount);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void OnLittleMemoryTheLevelLeavesOutDetailAndMarkerAndEarlyLevelsHidePowerUpsAndCrawlerTriggers()
	{
		StartLevel("Level_0106");
		// AtlasClean drops mat1's texture when its object is disabled and sets one1 back within a
		// frame of it being enabled again.
		AtlasClean atlas = Commands.Find("BackgroundDetail").GetComponent<AtlasClean>();
		Assert.Same(atlas.one1, atlas.mat1.mainTexture);
		atlas.gameObject.SetActive(false); // the detail switched off and on again
		Assert.Null(atlas.mat1.mainTexture);
		atlas.gameObject.SetActive(true);
		Do("wait 0.1");
		Assert.Same(atlas.one1, atlas.mat1.mainTexture);
		Assert.Equal("normalMaterial", T("Tile1").renderer.sharedMaterial.name);
		Assert.True(InGameHUD.Instance().freeSecondChanceLabel.gameObject.activeSelf);
		Assert.False(InGameHUD.Instance().freeEliminatorLabel.gameObject.activeSelf);
		Assert.Equal("active", Print("CrawlerTrigger"));
		Assert.Equal("Panel_Info_02 BtnDown_Restart2Full (hidden) -45", Print("infoPanelSprite") + " " + Print("FailRestart") + " " + T("skulls").localPosition.x);
		Assert.Equal("inactive", Print("TouchHint"));
		// A layout with the stars but not the skulls (a scene that leaves them out) still places the rest.
		FreeAndFullVer starsOnly = new GameObject("StarsOnly").AddComponent<FreeAndFullVer>();
		starsOnly.stars = new GameObject("Stars").transform;
		starsOnly.infinityRes = new GameObject("InfinityRes").transform;
		Do("wait 0.1");
		Assert.Equal(new Vector3(50, 0, 0), starsOnly.stars.localPosition);
		Assert.Equal(Vector3.up * 100, starsOnly.infinityRes.localPosition);
		Do("wait 3");
		Release();
		Do("wait 1.2", "key Tab", "wait 0.5", "key Tab", "wait 0.5"); // to the planning view and back
		// With full memory the runner's marker is on again after the return from planning.
		Assert.True(Runner.markerRef.activeSelf);

		Engine.Reset(); // the game started again on a machine with 512 MB
		Scenes.Register();
		// SystemInfo.systemMemorySize is static, so the real value is put back in finally and
		// later tests run at the normal size.
		int memory = SystemInfo.systemMemorySize;
		SystemInfo.systemMemorySize = 512;
		try { StartLevel("Level_0101"); }
		finally { SystemInfo.systemMemorySize = memory; }
		// At 512 MB the detail is off with no texture, the tiles use lowRamMaterial, and the free
		// second-chance label and crawler trigger are hidden.
		Assert.Equal("inactive", Print("BackgroundDetail"));
		Assert.Null(Commands.Find("BackgroundDetail").GetComponent<AtlasClean>().mat1.mainTexture);
		Assert.Equal("lowRamMaterial", T("Tile1").renderer.sharedMaterial.name);
		Assert.False(InGameHUD.Instance().freeSecondChanceLabel.gameObject.activeSelf);
		Assert.Equal("inactive", Print("CrawlerTrigger"));
		Do("wait 3");
		Release();
		Do("wait 1.2", "key Tab", "wait 0.5", "key Tab", "wait 0.5");
		// At low memory the runner's marker stays off after planning.
		Assert.False(Runner.markerRef.activeSelf);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheBootHelpersLoadTheirScenesAndTheDebugOverlaysButtonsAndKeysWork()
	{
		Engine.Load("StartScreen");
		Do("wait 3");
		Assert.Equal("Intro", Application.loadedLevelName); // the menu is loaded but held until the intro's end
		Do("wait 1.5");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Engine.Load("TestScene");
		// In TestScene each debug button is clicked by its name, including one with a space such
		// as "Level 3".
		Do("wait 2", "key X", "wait 0.1");
		Assert.Equal("active", Print("xboxBackCredits")); // X: the controller's buttons
		Assert.Contains("DoubleClick", Logged("click DoubleClickTest"));
		Do("click Level9", "wait 0.1");
		Assert.Equal("Level_0107", Application.loadedLevelName); // the levels from build index 4 on
		Do("wait 2", "click reboot", "wait 0.1");
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Do("click 0102", "wait 0.1");
		Assert.Equal("Level_0102", Application.loadedLevelName);
		Do("click Level 3", "wait 0.1");
		Assert.Equal("Level_0101", Application.loadedLevelName);
		Assert.NotNull(Commands.Find("BuildID"));
		Engine.Load("XboxController");
		// In XboxController the Horizontal axis with the Jump button logs the jump and moves Cube
		// to about x 10 within a second.
		Assert.Contains("Key jump", Logged("axis Horizontal 1", "button Jump", "wait 1"));
		Assert.Equal(10f, T("Cube").position.x, 1);
		Assert.Contains("Zoom map 0.1", Logged("axis Mouse ScrollWheel 0.1", "wait 0.1")); // a name with a space
		Logged("axis TriggerLeft 1", "wait 1"); // the left trigger held zooms in, as far as it goes
		// However long the trigger is held, orthographicSize stays above zero.
		Assert.True(Camera.main.orthographicSize > 0);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
