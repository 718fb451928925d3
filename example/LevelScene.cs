// One builder for every level scene Level_WWLL and Level_WWLLdm: a floor, a wall, spikes on the left of
// the start device, a brain and the finish on its right, the zombies, the camera and the HUD.
using UnityEngine;
using SmoothMoves;

public static partial class Scenes
{
	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger = false)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>A marker that fades in and out (animFade reads its renderer's material).</summary>
	static GameObject Marker(string name, Transform parent)
	{
		GameObject marker = Child(name, parent);
		marker.AddComponent<Renderer>().sharedMaterial = new Material();
		marker.AddComponent<animFade>().minAlpha = 0f;
		return marker;
	}

	static GameObject ZombiePrefab(string zombieName)
	{
		return Engine.Prefab(zombieName, go =>
		{
			go.tag = "Zombie";
			go.AddComponent<BoxCollider>().size = new Vector3(10, 20, 20);
			go.AddComponent<Rigidbody>();
			for (int i = 0; i < 3; i++) go.AddComponent<AudioSource>();
			Child("Body", go.transform).AddComponent<BoneAnimation>();
			Child("Marker", go.transform);
			Marker("MarkerStrategic", go.transform);
			Marker("MarkerStrategicOther", go.transform);
			go.AddComponent<Zombie>().zombieName = zombieName;
		});
	}

	static void Level(string name)
	{
		Common();
		// The first level has one runner; the others one of each type and a second runner. Par time 0:30.
		bool first = name.StartsWith("Level_0101");
		Box("Floor", "Floor", new Vector3(0, -50, 0), new Vector3(400, 20, 100));
		Box("Wall", "Wall", new Vector3(-190, 0, 0), new Vector3(20, 200, 100));
		Box("Spikes", "Spikes", new Vector3(-120, -35, 0), new Vector3(40, 10, 100));
		Box("Brain", null, new Vector3(60, -30, 0), new Vector3(10, 10, 100), true).AddComponent<BrainPoint>();
		Add<animScale>("BrainGlow", GameObject.Find("Brain").transform);
		GameObject finish = Box("Finish", null, new Vector3(150, -30, 0), new Vector3(20, 20, 100), true);
		finish.AddComponent<FinishPoint>();
		Marker("FinishMarker", finish.transform);

		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -100);
		cam.AddComponent<Camera>();
		CameraFollow follow = cam.AddComponent<CameraFollow>();
		cam.AddComponent<DragCamera>();
		cam.AddComponent<SelectObject>();
		cam.AddComponent<CameraZoom>();
		cam.AddComponent<CheckBoundaries>();
		cam.AddComponent<CameraFade>();
		follow.bottomLeft = new GameObject("BottomLeft").transform;
		follow.bottomLeft.position = new Vector3(-500, -500, 0);
		follow.bottomRight = new GameObject("BottomRight").transform;
		follow.bottomRight.position = new Vector3(500, 500, 0);
		// A camera region over the way to the finish: in it the view holds at its middle, the view's bottom
		// on its depth marker (the box lies behind a zombie's front, so a click on the zombie reaches it).
		// The two background layers and the strategic backdrop; objects pinned to the view's bottom and top.
		CameraRegion region = Box("CameraRegion", null, new Vector3(75, -10, 22.5f), new Vector3(110, 60, 55), true).AddComponent<CameraRegion>();
		region.isVertical = region.followCameraInRegion = false;
		Add<CameraRegionDepth>("CameraRegionDepth", region.transform).transform.position = new Vector3(75, -20, 0);
		Parallaxa background = Add<Parallaxa>("Background");
		background.scrollSpeedLayer_1 = 0.5f;
		background.scrollSpeedLayer_2 = 0.8f;
		Fill(background.gameObject);
		foreach (bool down in new[] { true, false })
		{
			ColliderOnCamera edge = Add<ColliderOnCamera>(down ? "ViewBottom" : "ViewTop");
			edge.kamera = cam.camera;
			edge.isDown = down;
		}

		StrategicMode strategic = Add<StrategicMode>("StrategicMode");
		strategic.s_ChooseSpawn_HUD = Child("s_ChooseSpawn_HUD", strategic.transform);
		strategic.s_ChooseSpawn_HUD.AddComponent<HUD_ZombiePanelAnim>();
		Fill(strategic.s_ChooseSpawn_HUD);

		Level_Manager level = Add<Level_Manager>("Level_Manager");
		level.runner = first ? 1 : 2;
		level.crawler = level.gas = level.sleepWalker = first ? 0 : 1;
		level.minutes = 0;
		level.seconds = 30;
		level.bonusRunner = 1; // what a rescue pack adds
		level.strategicMode = strategic;
		level.timerInGame = level.gameObject.AddComponent<TimerCS>();
		level.SoundListener = Engine.Prefab("SoundListener", g => g.AddComponent<AudioListener>()).GetComponent<AudioListener>();
		level.ResurrCircle = Engine.Prefab("ResurrCircle", g =>
		{
			g.AddComponent<ResurrectionMode>().deadMarker = Child("DeadMarker", g.transform);
			g.transform.Find("DeadMarker").gameObject.SetActive(false);
		});
		level.runnerZombiePrefab = ZombiePrefab("ZombieRunner");
		level.crawlerZombiePrefab = ZombiePrefab("ZombieCrawler");
		level.gasZombiePrefab = ZombiePrefab("ZombieGas");
		level.sleepWalkerZombiePrefab = ZombiePrefab("ZombieSleepwalker");
		Fill(level.gameObject, "startPoint", "finishPoint", "spawnPointInfo", "curSpawnPoint", "refChangeModeAnimation");

		GameObject spawner = Box("Spawner", null, new Vector3(0, 40, 0), new Vector3(30, 30, 100), true);
		spawner.AddComponent<AudioSource>();
		BoneAnimation spawnerAnim = spawner.AddComponent<BoneAnimation>();
		spawnerAnim.AddClip("Idle", 1f, true);
		spawnerAnim.AddClip("Start", 1f);
		ZombieSpawner device = spawner.AddComponent<ZombieSpawner>();
		device.anim = spawnerAnim;
		device.spawnPoint = Child("ZombieSpawnPos", spawner.transform);
		device.startMarker01 = device.startMarker02 = device.startMarker03 = Engine.Prefab("StartMarker", g =>
		{
			g.AddComponent<Renderer>().sharedMaterial = new Material();
			g.AddComponent<animFade>().minAlpha = 0f;
		});
		Child("startSpawnParti", spawner.transform).AddComponent<ParticleSystem>();
		device.startSpawnParti = spawner.transform.Find("startSpawnParti").gameObject;
		device.startSpawnParti.AddComponent<DeactivateParticle>(); // the pooled copies switch off when they end
		Fill(spawner);
		// Decoration: a turning gear on its own layer, a sign that shrinks away once at the start; triggers
		// only crawlers need; a detail layer and its atlas left out on low memory; tiles with a low-memory material.
		animRotate gear = Add<animRotate>("Gear");
		gear.isRandomRotateSpeed = true;
		gear.gameObject.AddComponent<ChangeLayer>();
		animScaleOnce sign = Add<animScaleOnce>("StartSign");
		sign.fade = sign.action = true;
		TriggerSetter crawlerOnly = Add<TriggerSetter>("CrawlerTriggers");
		Box("CrawlerTrigger", null, new Vector3(-60, -30, 22.5f), new Vector3(10, 10, 55), true).transform.parent = crawlerOnly.transform;
		GameObject detail = Child("BackgroundDetail", null);
		detail.AddComponent<RamUsageLimit>();
		detail.AddComponent<AtlasClean>();
		Fill(detail);
		ChangeGroupsTile tiles = Add<ChangeGroupsTile>("TileGroup");
		for (int i = 1; i <= 2; i++) Child("Tile" + i, tiles.transform).AddComponent<Renderer>();
		Fill(tiles.gameObject);
		Add<guitest>("guitest").zs = device; // the developer's overlay: reboot, restart, spawn

		// The level's zombies wait far back (z -1000) until the start device releases them.
		int[] counts = { level.runner, level.crawler, level.gas, level.sleepWalker };
		GameObject[] prefabs = { level.runnerZombiePrefab, level.crawlerZombiePrefab, level.gasZombiePrefab, level.sleepWalkerZombiePrefab };
		for (int type = 0; type < 4; type++)
			for (int i = 0; i < counts[type]; i++)
				Object.Instantiate(prefabs[type], new Vector3(0, 0, -1000), Quaternion.identity);

		InGameHUD hud = Add<InGameHUD>("HUD");
		// The skulls' burst at the level's end: each copy goes away when its particles stop.
		hud.addSkullParti = Engine.Prefab("addSkullParti", g => { g.AddComponent<ParticleSystem>(); g.AddComponent<DestroyParti>(); }).GetComponent<ParticleSystem>();
		hud.gameObject.AddComponent<RemoveMenu>();
		hud.gameObject.AddComponent<SecondChanse>();
		hud.levelCompleteScreen = EndPanel(hud.transform);
		// The rescue pack and fail panels, made before the HUD is filled so that its window manager takes these.
		hud.rescuePackMenu = Add<RescuePack>("rescuePackMenu", hud.transform).gameObject;
		hud.levelFailScreen = Add<HUD_LevelFail>("levelFailScreen", hud.transform).gameObject;
		// Level 2 opens on its tutorial, which the SteamLvl02tut hint waits for; the tutorial's close
		// button starts the level (ShowFakeTut hides it and plays the intro).
		if (name.StartsWith("Level_0102"))
		{
			hud.tutorialPanel = hud.FAKEtut = Add<Tutorials>("Tutorial", hud.transform);
			Button("TutorialClose", hud.tutorialPanel.transform, hud, "ShowFakeTut");
			Fill(Add<SteamLvl02tut>("SteamLvl02tut").gameObject);
		}
		// The in-level shop's buttons are made in LevelButtons, so Fill leaves them.
		string[] notFilled = { "tutorialPanel", "FAKEtut", "customTutRes", "customTutRemove", "runnerButton", "crawlerButton", "gasButton", "sleepButton" };
		Fill(hud.gameObject, notFilled);
		hud.zombieOnLevelStrategic.AddComponent<AnimZomSlot>();
		hud.zombieOnLevelStrategic.AddComponent<Animation>();
		hud.animRightAnchor.gameObject.AddComponent<BoxCollider>();
		hud.animLeftAnchor.gameObject.AddComponent<BoxCollider>();
		hud.animLeftAnchor.gameObject.AddComponent<UISprite>();
		hud.levelStartAnim.AddComponent<BoneAnimation>();
		Fill(hud.gameObject, notFilled);
		LevelButtons(hud);
		ZombieButtons(hud, strategic.s_ChooseSpawn_HUD.GetComponent<HUD_ZombiePanelAnim>());
		DeathButtons(hud);
		// The full version's HUD layout (the info panel; the fail, win and pause panels' restart buttons);
		// the power-up counters, hidden in the first levels; a touch hint only mobiles keep; a key hint.
		FreeAndFullVer layout = Add<FreeAndFullVer>("FreeAndFullVer", hud.transform);
		layout.resFailed = hud.hudWindowManager.failMenu.colButton1.gameObject.AddComponent<UISprite>();
		layout.resFinish = hud.levelCompleteScreen.GetComponent<SpawnLevelComplete>().buttonRestartLevel.gameObject.AddComponent<UISprite>();
		layout.resPause = hud.hudWindowManager.pauseMenu.colButton2.gameObject.AddComponent<UISprite>();
		Fill(layout.gameObject);
		hud.freeSecondChanceLabel.gameObject.AddComponent<CheckIsPowerUpOn>().removePower = true;
		hud.freeEliminatorLabel.gameObject.AddComponent<CheckIsPowerUpOn>();
		Add<CheckPlatform>("TouchHint", hud.transform);
		ChangeUISprite keyHint = Add<ChangeUISprite>("KeyHint", hud.transform);
		keyHint.gameObject.AddComponent<UISprite>();
		keyHint.newSpriteName = "Key_Tab";
		// The controller's input in play and on the pause, win and fail screens; its buttons and its control
		// hints start hidden. The mouse's buttons it swaps them for: the pause menu's resume, restart and level
		// select, the win and fail panels' restart and level select, the controls' and options' back.
		Xbox_pad pad = Add<Xbox_pad>("Xbox_pad");
		HudWindowManager w = hud.hudWindowManager;
		SpawnLevelComplete end = hud.levelCompleteScreen.GetComponent<SpawnLevelComplete>();
		pad.pauseButton01 = w.pauseMenu.colButton1.transform;
		pad.pauseButton02 = w.pauseMenu.colButton2.transform;
		pad.pauseButton03 = w.pauseMenu.colButton3.transform;
		pad.finishButton01 = end.buttonRestartLevel.transform;
		pad.finishButton02 = end.buttonSelectLevel.transform;
		pad.failedButton01 = w.failMenu.colButton1.transform;
		pad.failedButton02 = w.failMenu.colButton3.transform;
		pad.controlsButton = w.controlsMenu.transform.Find("ControlsBack");
		pad.optionsButton = w.optionsMenu.transform.Find("OptionsBack");
		Fill(pad.gameObject);
		foreach (Transform t in new[] { pad.xboxPause, pad.xboxFinish, pad.xboxFailed, pad.xboxControls, pad.xboxOptions, pad.controlXbox.transform })
			t.gameObject.SetActive(false);
	}

	/// <summary>
	/// The zombie panel's type buttons (in its buttons group) and arrows, and the top bar's type icons:
	/// each sends the HUD's method it stands for.
	/// </summary>
	static void ZombieButtons(InGameHUD hud, HUD_ZombiePanelAnim panel)
	{
		GameObject[] types = { panel.runnerButton, panel.crawlerButton, panel.gasButton, panel.sleepButton };
		Transform[] icons = { hud.icoStratRunner, hud.icoStratCrawler, hud.icoStratGas, hud.icoStratSleep };
		string[] chosen = { "Runner", "Crawler", "Gas", "SleepWalker" }, custom = { "Run", "Craw", "Gas", "Sleep" };
		for (int i = 0; i < 4; i++)
		{
			types[i].transform.parent = panel.buttons.transform;
			Clickable(types[i], hud, "SetZombie" + chosen[i]);
			Clickable(icons[i].gameObject, hud, "SetCustom" + custom[i]);
		}
		Clickable(panel.arrowLeft, hud, "SpawnLeftDir");
		Clickable(panel.arrowRight, hud, "SpawnRightDir");
	}

	/// <summary>
	/// The win panel, made before the HUD is filled so that the HUD and its window manager take this one:
	/// its next level, restart and level select buttons; the skull rewards and the finishing zombie's
	/// poses start hidden until the result shows them.
	/// </summary>
	static GameObject EndPanel(Transform hud)
	{
		SpawnLevelComplete end = Add<SpawnLevelComplete>("levelCompleteScreen", hud);
		end.buttonNextLevel = Button("ButtonNextLevel", end.transform, end, "ButtonNextLevel").AddComponent<UIButton>();
		end.buttonRestartLevel = Button("ButtonRestartLevel", end.transform, end, "ButtonRestart").AddComponent<UIButton>();
		end.buttonSelectLevel = Button("ButtonSelectLevel", end.transform, end, "ButtonLevelSelect").AddComponent<UIButton>();
		Fill(end.gameObject);
		foreach (Transform t in end.transform)
			if (t.name.StartsWith("skull") || t.name.StartsWith("fin")) t.gameObject.SetActive(false);
		return end.gameObject;
	}

	/// <summary>
	/// After a death: the first-death notice (a hidden template the HUD shows a copy of) with its OK,
	/// the rescue pack's Yes and No (iOSButtonReplace names their message), and the fail panel's
	/// restart, skip (with the skip cost label) and level select buttons.
	/// </summary>
	static void DeathButtons(InGameHUD hud)
	{
		HudWindowManager w = hud.hudWindowManager;
		w.firstDeadPanel.gameObject.SetActive(false);
		Add<ClickOnFirstDead>("FirstDeadOK", w.firstDeadPanel.transform).gameObject.AddComponent<BoxCollider>();
		RescuePack rescue = w.rescueMenu;
		GameObject yes = Button("RescueYes", rescue.transform, hud, ""), no = Button("RescueNo", rescue.transform, hud, "");
		foreach (GameObject b in new[] { yes, no })
		{
			iOSButtonReplace replace = b.AddComponent<iOSButtonReplace>();
			replace.isRight = b == no;
			replace.sprite = b.AddComponent<UISprite>();
			replace.message = b.GetComponent<UIButtonMessage>();
		}
		rescue.colButton1 = yes.collider;
		rescue.colButton2 = no.collider;
		HUD_LevelFail fail = w.failMenu;
		fail.colButton1 = Button("FailRestart", fail.transform, hud, "RestartLevel").collider;
		fail.colButton2 = Button("FailSkip", fail.transform, w, "SkipTest").collider;
		fail.colButton3 = Button("FailLevelSelect", fail.transform, hud, "LevelSelect").collider;
		fail.cost.transform.parent = fail.colButton2.transform;
		fail.textFailed.key = "test_failed_dscr1";
	}

	/// <summary>
	/// What a player clicks in a level: the pause menu's buttons (resume, restart, level select,
	/// tutorials, options, controls, shop), the panels' back buttons, the options' music and sound
	/// checkboxes, the speed-up button, the shop button and its exit, and the buy-one-more buttons.
	/// The panels start hidden.
	/// </summary>
	static void LevelButtons(InGameHUD hud)
	{
		HudWindowManager w = hud.hudWindowManager;
		HUD_PauseMenu pause = w.pauseMenu;
		Transform p = pause.transform;
		pause.colButton1 = Button("ResumeButton", p, hud, "BackToGame").collider;
		pause.colButton2 = Button("RestartButton", p, hud, "RestartLevel").collider;
		pause.colButton3 = Button("LevelSelectButton", p, hud, "LevelSelect").collider;
		pause.tutorialButton = Button("TutorialsButton", p, w, "ShowTutorials").collider;
		Button("OptionsButton", p, w, "ShowOptions");
		Button("ControlsButton", p, w, "ShowControls");
		Button("PauseShopButton", p, w, "TurnOffPanels");
		Button("OptionsBack", w.optionsMenu.transform, w, "HideOptions");
		Button("ControlsBack", w.controlsMenu.transform, w, "HideControls");
		w.allTutorialsPanel.AddComponent<Tutorials>();
		Button("TutorialsBack", w.allTutorialsPanel.transform, w, "HideTutorials");
		UICheckbox musicCheck = Add<UICheckbox>("MusicCheck", w.optionsMenu.transform);
		UICheckbox soundCheck = Add<UICheckbox>("SoundCheck", w.optionsMenu.transform);
		foreach (bool isMusic in new[] { true, false })
		{
			MusicOnOff m = Add<MusicOnOff>(isMusic ? "MusicCheckbox" : "SoundCheckbox", w.optionsMenu.transform);
			m.gameObject.AddComponent<BoxCollider>();
			m.isMusicButton = isMusic;
			m.musicCh = musicCheck;
			m.soundCh = soundCheck;
		}
		hud.animSpeedButton.gameObject.AddComponent<SpeedUp>();
		hud.animSpeedButton.gameObject.AddComponent<BoxCollider>();
		Button("ShopButton", hud.animBottomShop.transform, w, "ShopInGameShow");
		w.shopButtonExitMessage = Button("ShopExit", w.shopInGame.transform, w, "ShopInGameHide").GetComponent<UIButtonMessage>();
		w.shopInGameScript = w.shopInGame.AddComponent<MM_Shop>();
		w.shopInGameScript.skullsList = Pages("SkullsPage", w.shopInGame.transform, 1);
		w.shopInGameScript.powerUpList = Pages("PowerUpPage", w.shopInGame.transform, 1);
		Fill(w.shopInGame);
		HUD_ShopInGame shop = hud.shopIngame;
		shop.runnerButton = Button("MoreRunner", shop.transform, hud, "MoreRunner").transform;
		shop.crawlerButton = Button("MoreCrawler", shop.transform, hud, "MoreCrawler").transform;
		shop.gasButton = Button("MoreGas", shop.transform, hud, "MoreGas").transform;
		shop.sleepButton = Button("MoreSleep", shop.transform, hud, "MoreSleep").transform;
		foreach (GameObject panel in new[] { w.optionsMenu, w.controlsMenu, w.allTutorialsPanel, w.shopInGame })
			panel.SetActive(false);
	}
}
