// The menu scene 02_Start, built in code: MM_Manager and the panels it drives, the level-select map,
// shop, restart, settings and social panels. Buttons are named so a player can `click NAME`.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static Game_Manager gameManagerPrefab;

	/// <summary>The Game_Manager prefab the menu spawns each profile's manager from: the Steam edition.</summary>
	public static Game_Manager GameManagerPrefab()
	{
		if (!gameManagerPrefab)
			Engine.Prefab("GameManager", go =>
			{
				Game_Manager gm = gameManagerPrefab = go.AddComponent<Game_Manager>();
				gm.customCursor = go.AddComponent<CustomCursor>();
				go.AddComponent<AchievementManager>();
				gm.isSteamVer = true;
				gm.isWin80 = gm.isWin81 = false;
				gm.rescuePackLevelsCost = new[] { 5, 10, 15, 20, 25 };
				Fill(go);
			});
		return gameManagerPrefab;
	}

	/// <summary>A clickable button: its UIButtonMessage sends functionName to target on a click.</summary>
	static GameObject Button(string name, Transform parent, Component target, string functionName)
	{
		return Clickable(Child(name, parent), target, functionName);
	}

	/// <summary>Makes go a button: a collider and a UIButtonMessage that sends functionName to target on a click.</summary>
	static GameObject Clickable(GameObject go, Component target, string functionName)
	{
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		go.AddComponent<BoxCollider>();
		m.target = target.gameObject;
		m.functionName = functionName;
		return go;
	}

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Child(name, parent);
		go.SetActive(false);
		return go;
	}

	static List<Transform> Pages(string name, Transform parent, int count)
	{
		List<Transform> pages = new List<Transform>();
		for (int i = 1; i <= count; i++) pages.Add(Child(name + i, parent).transform);
		return pages;
	}

	/// <summary>The dotted path from a level button to the next one: three dots, each with its particle.</summary>
	static Lines Line(MM_LevelStats from)
	{
		Lines line = Add<Lines>("lineToNext", from.transform);
		line.levelStat = from;
		line.points = new List<GameObject>();
		line.partiDot = new List<ParticleSystem>();
		for (int i = 1; i <= 3; i++)
		{
			UISprite dot = Add<UISprite>("dot" + i, line.transform);
			dot.gameObject.AddComponent<Animation>();
			line.points.Add(dot.gameObject);
			line.partiDot.Add(Add<ParticleSystem>("partiDot" + i, line.transform));
		}
		return line;
	}

	static void Menu()
	{
		Common();
		Transform root = new GameObject("UI Root").transform;
		Add<UICamera>("UICamera", root);
		MM_Manager mm = Add<MM_Manager>("MM_Manager", root);
		mm.gameManagerBackup = GameManagerPrefab();
		// A burst of skulls for a big skull reward: each copy goes 1.4 s after it starts.
		mm.specialPartiAddSkull = Engine.Prefab("specialPartiAddSkull", g => { g.AddComponent<ParticleSystem>(); g.AddComponent<DestroyStart>(); }).GetComponent<ParticleSystem>();

		// Title screen. The logo's fade-in calls StartMenu when it ends (first frame); the logo's
		// first TweenAlpha is the one the credits replay (MM_Manager.logoTweenAlpha), so it calls nothing.
		mm.PlayMenu = Child("PlayMenu", root);
		Transform title = mm.PlayMenu.transform;
		mm.gameLogo = Add<Animation>("GameLogo", title);
		mm.gameLogo.clip = new AnimationClip { name = "GameLogo" };
		mm.spriteLogo = Add<UISprite>("spriteLogo", mm.gameLogo.transform).gameObject;
		mm.spriteLogo.AddComponent<TweenAlpha>().enabled = false;
		TweenAlpha fadeIn = mm.spriteLogo.AddComponent<TweenAlpha>();
		fadeIn.from = 0f;
		fadeIn.duration = 0.01f;
		fadeIn.eventReceiver = mm.gameObject;
		fadeIn.callWhenFinished = "StartMenu";
		mm.buttonPlay = Button("ButtonPlay", title, mm, "ButtonPlayPress").transform;
		void Shrink(string name, Transform parent)
		{
			TempLangShrink shrink = Add<TempLangShrink>(name, parent);
			shrink.whatScaleAng = new Vector2(1f, 1f);
			shrink.whatScalePol = new Vector2(0.8f, 0.8f);
		}
		Shrink("PlayLabel", mm.buttonPlay);
		mm.SettingsButton = Button("SettingsButton", title, mm, "ShowSettingsMenu");
		mm.CreditsButton = Button("CreditsButton", title, mm, "ShowCreditsMenu");
		mm.ProfilesButton = Button("ProfilesButton", title, mm, "ShowProfilesMenu");
		// The pad's way down the title (set in the inspector): Play, selected first, then Settings and Credits.
		UIButtonKeys playKeys = mm.buttonPlay.gameObject.AddComponent<UIButtonKeys>(), settingsKeys = mm.SettingsButton.AddComponent<UIButtonKeys>();
		UIButtonKeys creditsKeys = mm.CreditsButton.AddComponent<UIButtonKeys>();
		playKeys.startsSelected = true;
		playKeys.selectOnDown = settingsKeys;
		settingsKeys.selectOnUp = playKeys;
		settingsKeys.selectOnDown = creditsKeys;
		creditsKeys.selectOnUp = settingsKeys;

		MenuMusic music = mm.menuMusic = Add<MenuMusic>("MenuMusic", root);
		AudioSource menuAudio = music.gameObject.AddComponent<AudioSource>();
		music.easyMusicClip = new AudioClip { name = "minimapa_music_loop", length = 300f };
		music.mainTheme = new AudioClip { name = "menu_theme", length = 300f };
		ButtonMusicSFXMenu MusicButton(string name, bool isMusic)
		{
			ButtonMusicSFXMenu b = Add<ButtonMusicSFXMenu>(name, title);
			b.isMusicButton = isMusic;
			b.sprite = b.gameObject.AddComponent<UISprite>();
			b.gameObject.AddComponent<BoxCollider>();
			b.audioMenu = menuAudio;
			return b;
		}
		mm.buttonMusicMenu01 = MusicButton("MusicButton", true);
		mm.buttonMusicMenu02 = MusicButton("SoundButton", false);

		// Social buttons and their badges (hidden until earned).
		MM_Social social = Add<MM_Social>("MM_Social", root);
		social.FacebookLikeUsBandana = Hidden("FacebookLikeUsBandana", social.transform);
		social.FacebookPostAboutUsBandana = Hidden("FacebookPostAboutUsBandana", social.transform);
		social.TwitterFollowUsBandana = Hidden("TwitterFollowUsBandana", social.transform);
		social.TwitterTwittAboutUsBandana = Hidden("TwitterTwittAboutUsBandana", social.transform);
		mm.faceBookButton = Add<Animation>("FaceBookButtons", root);
		mm.twitterButton = Add<Animation>("TwitterButtons", root);
		foreach (string f in new[] { "FacebookLikeUs", "FacebookPostAboutUs" }) Button(f, mm.faceBookButton.transform, social, f);
		foreach (string f in new[] { "TwitterFollowUs", "TwitterTwittAboutUs" }) Button(f, mm.twitterButton.transform, social, f);

		// Settings (with the PC settings and the music/sound checkboxes), controls, credits, quit. The settings',
		// controls' and quit panels' mouse buttons, and their pad versions (hidden), are the ones Xbox_pad_menu swaps.
		mm.SettingsMenu = Hidden("SettingsMenu", root);
		Transform settings = mm.SettingsMenu.transform;
		Shrink("SettingsLabel", settings);
		GameObject settingsButtons = Child("SettingsButtons", settings), xboxSettings = Hidden("xboxSettingsMenu", settings);
		Button("ControlsButton", settingsButtons.transform, mm, "ShowControlsMenu");
		Button("SettingsBack", settingsButtons.transform, mm, "BackFromSettings");
		UICheckbox musicCheck = Add<UICheckbox>("MusicCheck", settings), soundCheck = Add<UICheckbox>("SoundCheck", settings);
		MusicOnOff CheckBox(string name, bool isMusic)
		{
			MusicOnOff m = Add<MusicOnOff>(name, settings);
			m.gameObject.AddComponent<BoxCollider>();
			m.isMusicButton = isMusic;
			m.musicCh = musicCheck;
			m.soundCh = soundCheck;
			m.audioMenu = isMusic ? menuAudio : null;
			return m;
		}
		mm.checkBoxMusic01 = CheckBox("MusicCheckbox", true);
		mm.checkBoxMusic02 = CheckBox("SoundCheckbox", false);
		PCSettingsPanel pc = Add<PCSettingsPanel>("PCSettingsPanel", settings);
		UIPopupList Popup(string name, string function)
		{
			UIPopupList p = Add<UIPopupList>(name, pc.transform);
			p.eventReceiver = pc.gameObject;
			p.functionName = function;
			return p;
		}
		UICheckbox Check(string name, string function)
		{
			UICheckbox c = Add<UICheckbox>(name, pc.transform);
			c.gameObject.AddComponent<BoxCollider>();
			c.eventReceiver = pc.gameObject;
			c.functionName = function;
			return c;
		}
		pc.uiPopList = Popup("ResolutionList", "ChangeResolution");
		pc.uiPopListLang = Popup("LanguageList", "ChangeLanguage");
		pc.uiPopListLang.items.AddRange(new[] { "English", "Polish", "Portuguese", "Chinese", "French", "German", "Italian", "Japanese", "Russian", "Spanish" });
		pc.uiCheckBox = Check("FullScreen", "ToggleFullScreen");
		pc.vSyncCheckBox = Check("VSync", "ToggleVSync");
		UIScrollBar Bar(string name, string function)
		{
			UIScrollBar b = Add<UIScrollBar>(name, pc.transform);
			b.eventReceiver = pc.gameObject;
			b.functionName = function;
			return b;
		}
		pc.musicVol = Bar("MusicVolume", "ChangeMusicVolume");
		pc.sfxVol = Bar("SoundVolume", "ChangeSFXVolume");

		mm.ControlsMenu = Child("ControlsMenu", root);
		GameObject controlsBack = Button("ControlsBack", mm.ControlsMenu.transform, mm, "BackFromSettings");
		GameObject xboxControls = Hidden("xboxControlsMenu", mm.ControlsMenu.transform), xboxControlPanel = Hidden("xboxControlPanel", mm.ControlsMenu.transform);
		GameObject pcControlPanel = Child("pcControlPanel", mm.ControlsMenu.transform);
		mm.CreditsMenu = Child("CreditsMenu", root);
		mm.uiPanelCredits = Add<UIPanel>("uiPanelCredits", mm.CreditsMenu.transform);
		TweenPosition scroll = mm.uiPanelCredits.gameObject.AddComponent<TweenPosition>();
		scroll.enabled = false;
		scroll.eventReceiver = mm.gameObject;
		scroll.callWhenFinished = "BackFromCredits";
		Button("CreditsBack", mm.CreditsMenu.transform, mm, "BackFromCredits");
		mm.QuitMenu = Hidden("QuitMenu", root);
		GameObject quitButtons = Child("QuitButtons", mm.QuitMenu.transform), xboxQuit = Hidden("xboxQuitMenu", mm.QuitMenu.transform);
		Button("QuitYes", quitButtons.transform, mm, "QuitGame");
		Button("QuitNo", quitButtons.transform, mm, "HideQuitMenu");

		// Profiles: ProfilesMenu is the panel MM_Manager hides at start; the choice and the delete prompt.
		mm.ProfilesMenu = Child("ProfilesMenu", root);
		mm.backButtonProfiles = Button("ProfilesBack", mm.ProfilesMenu.transform, mm, "BackFromProfiles");
		mm.selectProfile = Child("selectProfile", root);
		UISprite Profile(int i) { return Button("Profile0" + i, mm.selectProfile.transform, mm, "SpawnGameManagerProfile" + i).AddComponent<UISprite>(); }
		GameObject Delete(int i) { return Button("DeleteProfile0" + i, mm.selectProfile.transform, mm, "DeleteProfile" + i); }
		mm.profilePanel01 = Profile(1);
		mm.profilePanel02 = Profile(2);
		mm.profilePanel03 = Profile(3);
		mm.deleteProfile01 = Delete(1);
		mm.deleteProfile02 = Delete(2);
		mm.deleteProfile03 = Delete(3);
		mm.deleteMenu = Hidden("deleteMenu", root);
		Button("DeleteYes", mm.deleteMenu.transform, mm, "Yes");
		Button("DeleteNo", mm.deleteMenu.transform, mm, "No");

		// World and level select: five grids of level buttons, the preview and play button, the
		// dark-mode switch, the world arrows and the back button.
		mm.LevelSelectMenu = Child("LevelSelectMenu", root);
		Transform map = mm.LevelSelectMenu.transform;
		MM_LevelSelect select = mm.mm_levelSelect = Add<MM_LevelSelect>("MM_LevelSelect", map);
		select.allWorlds = new List<LevelButton_Level_World>();
		GameObject[] worlds = new GameObject[5];
		for (int w = 1; w <= 5; w++)
		{
			worlds[w - 1] = Child("Word0" + w, map);
			Button("World0" + w, map, mm, "ShowWord0" + w);
			MM_LevelStats prev = null;
			for (int l = 1; l <= (w == 5 ? 10 : 15); l++)
			{
				LevelButton_Level_World b = Add<LevelButton_Level_World>("Level_" + w.ToString("00") + l.ToString("00"), worlds[w - 1].transform);
				b.levelName = b.name;
				b.gameObject.AddComponent<UISprite>();
				UIButtonKeys keys = b.gameObject.AddComponent<UIButtonKeys>();
				b.gameObject.AddComponent<BoxCollider>();
				MM_LevelStats stats = b.gameObject.AddComponent<MM_LevelStats>();
				if (prev)
				{
					prev.nextLevel = b;
					prev.lineToNext = Line(prev);
					// The pad steps along the world's path: left to the level before, right to the next.
					keys.selectOnLeft = prev.GetComponent<UIButtonKeys>();
					keys.selectOnLeft.selectOnRight = keys;
				}
				select.allWorlds.Add(b);
				prev = stats;
			}
		}
		mm.Word01 = worlds[0];
		mm.Word02 = worlds[1];
		mm.Word03 = worlds[2];
		mm.Word04 = worlds[3];
		mm.Word05 = worlds[4];
		SelectedLevelInfo info = select.selectedLevelInfo = Add<SelectedLevelInfo>("SelectedLevelInfo", map);
		info.levelPreview = Add<LevelPreview>("LevelPreview", info.transform);
		GameObject play = Button("PlayLevel", info.transform, info, "PlaySelectedLevel");
		info.playButton = play.AddComponent<UIButton>();
		play.AddComponent<PCSelectWorld>();
		// The leaderboard button: SteamLeaderboard opens the stats page in the Steam overlay.
		Button("LeaderboardButton", info.transform, info, "ShowLeaderboard");
		Add<SteamLeaderboard>("SteamLeaderboard", root);
		select.diffContainer = Child("diffContainer", map);
		Button("DarkMode", select.diffContainer.transform, select, "SwitchToDarkMode");
		mm.nextWorld = Button("NextWorld", map, mm, "ShowNextWorld");
		mm.prevWorld = Button("PrevWorld", map, mm, "ShowPrevWorld");
		mm.backButton = Button("BackButton", root, mm, "").GetComponent<UIButtonMessage>();
		Add<LevelSelectMusic>("LevelSelectMusic", map);
		// The part of the map the player drags sideways (BlockMap tweens it back inside its ends) and a
		// decoration that takes its unlocked look on ShowDeco.
		TweenPosition dragMap = Add<TweenPosition>("DragMap", map);
		dragMap.enabled = false;
		dragMap.gameObject.AddComponent<BlockMap>();
		Deco deco = Add<Deco>("MapDeco", map);
		deco.activeDeco = Hidden("activeDeco", deco.transform);

		// Info panel's restart counter (opens the restart panel) and the restart panel.
		mm.restartMenuCol = Button("RestartsButton", root, mm, "ShowRestartMenu").collider;
		mm._fade = Add<UISprite>("_fade", root);
		mm._fade.gameObject.AddComponent<BoxCollider>().enabled = false;
		HUD_Restarts restarts = mm.hudRestart = Add<HUD_Restarts>("HUD_Restarts", root);
		GameObject buy = Button("BuyRestarts", restarts.transform, mm, "BuyRestarts");
		restarts.button1 = buy.AddComponent<Animation>();
		restarts.colButton1 = buy.collider;
		GameObject unlimited = Button("BuyUnlimitedRestarts", restarts.transform, mm, "BUYUNLIRES");
		restarts.button2 = unlimited.AddComponent<Animation>();
		restarts.colButton2 = unlimited.collider;
		Button("ExitRestarts", restarts.transform, restarts, "ExitRestartMenu");
		Add<SkullShop>("SkullShop", root);

		// The dark-mode prompt, hidden until MM_Manager shows it.
		NightmareMode nightmare = mm.nightMare = Add<NightmareMode>("NightmareMode", root);
		nightmare.colButton1 = Button("DarkModeOk", nightmare.transform, mm, "HideDarkModeMenu").collider;
		nightmare.gameObject.SetActive(false);

		// Shop: its buttons on the map start hidden (HideShop) and show only where the shop is enabled.
		mm.buttonShop2 = Button("ShopButton", map, mm, "ShowShop");
		mm.buttonShop3 = Button("ShopSkullsButton", map, mm, "ShowShopFromSkulls");
		mm.buttonShop2.AddComponent<HideShop>();
		mm.buttonShop3.AddComponent<HideShop>();
		mm.Shop = Child("Shop", root);
		mm.Shop.AddComponent<Animation>();
		MM_Shop shop = mm.mm_shop = mm.Shop.AddComponent<MM_Shop>();
		shop.skullsList = Pages("SkullsPage", mm.Shop.transform, 2);
		shop.deadlingsList = Pages("DeadlingsPage", mm.Shop.transform, 2);
		shop.powerUpList = Pages("PowerUpPage", mm.Shop.transform, 2);
		shop.bundlesList = Pages("BundlesPage", mm.Shop.transform, 1);
		foreach (string f in new[] { "Skulls", "Deadlings", "PowerUp", "Bundles" }) Button(f + "Bookmark", mm.Shop.transform, shop, "Show" + f + "Bookmark");
		shop.buttonRight = Button("ShopNext", mm.Shop.transform, shop, "NextPage").AddComponent<Animation>();
		shop.buttonLeft = Button("ShopPrev", mm.Shop.transform, shop, "BackPage").AddComponent<Animation>();
		Button("SkipTutorial", mm.Shop.transform, shop, "SkipTutorial");
		Add<MM_ShopSkulls>("MM_ShopSkulls", root);

		Fill(root.gameObject, "lineToNext", "nextLevel");
		// Panels off screen (a parent set later keeps its children's world place, so this comes last).
		mm.ControlsMenu.transform.localPosition = Vector3.right * 1000;
		mm.CreditsMenu.transform.localPosition = Vector3.right * 1000;
		mm.LevelSelectMenu.transform.localPosition = Vector3.right * 10000;
		mm.Shop.transform.localPosition = Vector3.up * 1000;
		// Made last: its Update reads Game_Manager, which StartMenu spawns earlier in the first frame.
		Xbox_pad_menu pad = Add<Xbox_pad_menu>("Xbox_pad_menu", root);
		pad.worldSelectMenu = mm.LevelSelectMenu;
		pad.settingsMenu = settingsButtons;
		pad.xboxSettingsMenu = xboxSettings;
		pad.controlsMenu = controlsBack;
		pad.xboxControlsMenu = xboxControls;
		pad.xboxControlPanel = xboxControlPanel;
		pad.pcControlPanel = pcControlPanel;
		pad.quitMenu = quitButtons;
		pad.xboxQuitMenu = xboxQuit;
		Fill(pad.gameObject);
	}
}
