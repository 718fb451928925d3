// The menu: title screen, panels, profiles, music and sound, PC settings, language, menu music, social rewards.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Prints each named object through Play.Print and joins the results with single spaces, so one
	/// expected string checks several objects in their given order; a call with no names yields an
	/// empty string.
	/// </summary>
	static string Show(params string[] names) { return string.Join(" ", names.Select(Print)); }

	/// <summary>
	/// World-space x of the named object; the panel tests read 0 for a panel in view and 1000 for
	/// one moved aside.
	/// </summary>
	static float X(string name) { return Commands.Find(name).transform.position.x; }

	/// <summary>
	/// Looked up again on every read, so after Restart it returns the new menu's source and not one
	/// from the closed game.
	/// </summary>
	static AudioSource MenuAudio { get { return Commands.Find("MenuMusic").GetComponent<AudioSource>(); } }

	/// <summary>
	/// Finds the PCSettingsPanel loaded at the time of the read; the tests read it only after
	/// opening the settings and waiting briefly.
	/// </summary>
	static PCSettingsPanel PC { get { return (PCSettingsPanel)Object.FindObjectOfType(typeof(PCSettingsPanel)); } }

	/// <summary>
	/// Writes a profile's wallet under keys built from the field name plus the profile suffix
	/// ("one", "two"), plus one completed-level flag, so the delete test can check each key by that
	/// suffix.
	/// </summary>
	static void Save(string profile, int skulls, int stars, int freeZombies)
	{
		PlayerPrefs.SetInt("allPlayerSkulls" + profile, skulls);
		PlayerPrefs.SetInt("allPlayerStars" + profile, stars);
		PlayerPrefs.SetInt("playerFreeZombieResources" + profile, freeZombies);
		// A key outside the wallet lets the delete test show that the whole profile save goes, not
		// just its counters.
		PlayerPrefs.SetInt("islvlCompleteLevel_0101" + profile, 1);
	}

	/// <summary>The game closed and started again: a new engine and menu, the save kept.</summary>
	static void Restart()
	{
		// Quits, resets, registers the scenes again and reopens the menu; unlike the Play
		// constructor it leaves PlayerPrefs alone, which is what lets tests check choices across a
		// restart.
		Engine.ApplicationQuit();
		Engine.Reset();
		Scenes.Register();
		StartMenu();
	}

	[Fact]
	public void TheTitleScreenSpawnsProfileOneAndShowsItsWalletAndTheVersion()
	{
		// Only profile one has a save and the title screen selects it, so its wallet 7, 12, 2
		// fills the labels and its button repeats the 12 stars.
		Save("one", 7, 12, 2);
		StartMenu();
		Assert.Equal("1.0 ProfileBtn_Selected 7 12 2 12 active active", Show("gameVersion", "Profile01", "playerSkulls", "playerStars",
			"freeZombiesLabel", "profile01Stars", "ButtonPlay", "SettingsButton"));
		// Unity gives an instantiated prefab the "(Clone)" suffix, so the manager was spawned by
		// the title screen rather than found in the scene.
		Assert.Equal("GameManager(Clone)", Game_Manager.Instance().name);
		// Each test ends by checking that the engine logged no errors along the way.
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void SettingsControlsCreditsAndQuitOpenAndEscapeOrFire2GoesBackOnePanel()
	{
		StartMenu();
		Do("click SettingsButton", "click ControlsButton");
		// Controls is a panel inside settings; while it is shown it sits at x 0 and the title's
		// Play button is hidden.
		Assert.Equal("active inactive 0", Show("SettingsMenu", "ButtonPlay") + " " + X("ControlsMenu"));
		// After Escape and half a second, settings and controls are both gone, controls is back at
		// 1000 and the title is shown again.
		Do("key Escape", "wait 0.5");
		Assert.Equal("inactive active 1000", Show("SettingsMenu", "ButtonPlay") + " " + X("ControlsMenu"));
		Do("click ProfilesButton");
		Assert.Equal("active inactive", Show("ProfilesMenu", "ButtonPlay"));
		Do("click ProfilesBack");
		Assert.Equal("active active", Show("ButtonPlay", "ProfilesButton"));
		Do("click CreditsButton");
		Assert.Equal("inactive 0", Show("ButtonPlay") + " " + X("CreditsMenu"));
		// Credits need no input; after about 52 seconds they close by themselves and the title
		// returns.
		Do("wait 52");
		Assert.Equal("active 1000", Show("ButtonPlay") + " " + X("CreditsMenu"));
		// Reopened credits close at once on Fire2, well before their own end.
		Do("click CreditsButton", "button Fire2", "wait 0.5");
		Assert.Equal("active 1000", Show("ButtonPlay") + " " + X("CreditsMenu"));
		// At the title, Escape opens the quit confirmation in place of the title, and a second
		// Escape closes it again.
		Do("key Escape", "wait 0.5");
		Assert.Equal("active inactive", Show("QuitMenu", "ButtonPlay"));
		Do("key Escape", "wait 0.5");
		Assert.Equal("inactive active", Show("QuitMenu", "ButtonPlay"));
		// QuitNo leaves QuitRequested false; only QuitYes sets it.
		Do("key Escape", "wait 0.5", "click QuitNo", "wait 0.5");
		Assert.False(Engine.QuitRequested);
		Do("key Escape", "wait 0.5", "click QuitYes");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void EachProfileLoadsItsOwnSaveAndTheOneChosenLastIsBackAfterARestart()
	{
		Save("one", 7, 12, 2);
		Save("two", 30, 45, 4);
		StartMenu();
		// Both profile buttons show their own star totals at once, while the wallet labels follow
		// only the selected profile.
		Assert.Equal("7 12 2 12 45", Show("playerSkulls", "playerStars", "freeZombiesLabel", "profile01Stars", "profile02Stars"));
		Do("click Profile02");
		Assert.Equal("ProfileBtn_Normal ProfileBtn_Selected 30 45 4", Show("Profile01", "Profile02", "playerSkulls", "playerStars", "freeZombiesLabel"));
		// The profile chosen last, two, is selected again after the restart, with its wallet 30,
		// 45, 4.
		Restart();
		Assert.Equal("ProfileBtn_Selected 30 45 4", Show("Profile02", "playerSkulls", "playerStars", "freeZombiesLabel"));
		Do("click Profile01");
		Assert.Equal("ProfileBtn_Selected 7 12 2", Show("Profile01", "playerSkulls", "playerStars", "freeZombiesLabel"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void DeleteRemovesThatProfilesSaveAndNoOthersAndNoKeepsIt()
	{
		Save("one", 7, 12, 2);
		Save("two", 30, 45, 4);
		StartMenu();
		Do("click DeleteProfile02");
		// Delete asks first: the confirmation replaces the profile list.
		Assert.Equal("active inactive", Show("deleteMenu", "selectProfile"));
		Do("click DeleteNo");
		Assert.Equal("inactive active 45", Show("deleteMenu", "selectProfile", "profile02Stars"));
		Do("click DeleteProfile02", "click DeleteYes");
		// After Yes, profile two's button reads 0 stars while the selected profile one keeps 12
		// stars and 7 skulls.
		Assert.Equal("inactive active 12 0 7", Show("deleteMenu", "selectProfile", "profile01Stars", "profile02Stars", "playerSkulls"));
		Assert.False(PlayerPrefs.HasKey("allPlayerSkullstwo") || PlayerPrefs.HasKey("islvlCompleteLevel_0101two"));
		Assert.True(PlayerPrefs.HasKey("allPlayerSkullsone") && PlayerPrefs.HasKey("islvlCompleteLevel_0101one"));
		// Deleting the selected profile zeroes every wallet label shown for it.
		Do("click DeleteProfile01", "click DeleteYes");
		Assert.Equal("0 0 0 0", Show("playerSkulls", "playerStars", "freeZombiesLabel", "profile01Stars"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void MusicAndSoundChoicesSurviveARestartAndTheLevelFollowsThem()
	{
		StartMenu();
		Do("click MusicButton", "click SoundButton");
		// The title's buttons switch to their Off sprites, and the menu music is muted at once.
		Assert.Equal("PauseMenu_Btn_MusicOff PauseMenu_Btn_SoundOff", Show("MusicButton", "SoundButton"));
		Assert.True(MenuAudio.mute);
		Restart();
		// The short wait lets the settings panel fill; its checkboxes show the same off choices as
		// the title's buttons.
		Do("click SettingsButton", "wait 0.1");
		Assert.Equal("PauseMenu_Btn_MusicOff PauseMenu_Btn_SoundOff unchecked unchecked", Show("MusicButton", "SoundButton", "MusicCheck", "SoundCheck"));
		Assert.True(MenuAudio.mute);
		// StartLevel passes through the menu, so the level reads the saved choices: its music
		// source is muted and sound effects are off.
		StartLevel("Level_0102");
		Assert.True(Level_Manager.Instance().SoundMusicSource.mute);
		Assert.False(Sound_Manager.Instance().playSFX);
		Restart();
		Do("click SettingsButton", "wait 0.1", "click MusicCheckbox", "click SoundCheckbox", "click SettingsBack");
		Assert.Equal("PauseMenu_Btn_MusicOn PauseMenu_Btn_SoundOn", Show("MusicButton", "SoundButton"));
		// Music is turned off again from the title; the settings checkboxes follow, with music
		// unchecked and sound still checked, so buttons and checkboxes share one setting.
		Do("click MusicButton", "click SettingsButton", "wait 0.1");
		Assert.Equal("unchecked checked", Show("MusicCheck", "SoundCheck"));
		Restart();
		// The mixed state, music off and sound on, survives the restart.
		Assert.Equal("PauseMenu_Btn_MusicOff PauseMenu_Btn_SoundOn", Show("MusicButton", "SoundButton"));
		Assert.True(MenuAudio.mute);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void ThePCSettingsApplyResolutionScreenModeVSyncVolumesAndLanguage()
	{
		StartMenu();
		Do("click SettingsButton", "wait 0.1");
		// The resolution list holds exactly these three entries, in this order.
		Assert.Equal(new[] { "1024X768", "1280X720", "1920X1080" }, PC.uiPopList.items);
		Do("set ResolutionList 1280X720");
		// Choosing an entry resizes the screen and saves width and height under ressWidth and
		// ressHeight.
		Assert.Equal("1280 720 1280 720", $"{Screen.width} {Screen.height} {PlayerPrefs.GetInt("ressWidth")} {PlayerPrefs.GetInt("ressHeight")}");
		bool full = Screen.fullScreen;
		int vSync = QualitySettings.vSyncCount;
		Do("click FullScreen", "click VSync");
		Assert.Equal(!full, Screen.fullScreen);
		// Both are toggles: fullscreen flips, and vSync goes 0 to 1 or 1 to 0, which 1 - vSync
		// expresses.
		Assert.Equal(1 - vSync, QualitySettings.vSyncCount);
		Do("set MusicVolume 0.3", "set SoundVolume 0.5", "wait 0.1");
		// Both sliders reach Sound_Manager; only the music volume is checked in PlayerPrefs.
		Assert.Equal("0.3 0.5 0.3", $"{Sound_Manager.Instance().MusicVolume} {Sound_Manager.Instance().SfxVolume} {PlayerPrefs.GetFloat("musicVolume")}");
		Do("set LanguageList Polish");
		// The list shows the language capitalised, and it is saved in lower case under
		// LangChoosen.
		Assert.Equal("Polish polish", Localization.instance.currentLanguage + " " + PlayerPrefs.GetString("LangChoosen"));
		// Under Polish the label is scaled to 0.8; the next test shows it at 1 under Chinese.
		Assert.Equal(0.8f, Commands.Find("SettingsLabel").transform.localScale.x);
		Engine.Load("02_Start");
		Do("wait 1");
		Assert.Equal("Polish", Localization.instance.currentLanguage);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void TheFirstLaunchTakesTheLargestResolutionAndEachStartTakesSteamsLanguage()
	{
		Steamworks.SteamApps.gameLanguage = "polish";
		StartMenu();
		// With no saved resolution the first launch takes the largest list entry, 1920x1080, saves
		// its width, and takes Steam's "polish" as Polish.
		Assert.Equal("1920 1080 1920 Polish", $"{Screen.width} {Screen.height} {PlayerPrefs.GetInt("ressWidth")} {Localization.instance.currentLanguage}");
		Assert.Equal(0.8f, Commands.Find("PlayLabel").transform.localScale.x);
		// Once a resolution is saved, a restart does not go back to 1920, so the 1024 set here is
		// still the width afterwards.
		Screen.SetResolution(1024, 768, false);
		// Steam's language is read on every start: "schinese" becomes Chinese and the label scale
		// returns to 1.
		Steamworks.SteamApps.gameLanguage = "schinese";
		Restart();
		Assert.Equal("1024 Chinese", Screen.width + " " + Localization.instance.currentLanguage);
		Assert.Equal(1f, Commands.Find("PlayLabel").transform.localScale.x);
		Engine.LoadFirstScene();
		// Steamworks is switched off before the boot frame runs, and the language then falls back
		// to English.
		SteamManager.s_instance.isSteamworksOn = false;
		Do("wait 1");
		Assert.Equal("English", Localization.instance.currentLanguage);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void MenuMusicPlaysTheThemeAtTheSlidersVolumeAndTheMapLoopBackFromALevel()
	{
		StartMenu();
		// The title plays menu_theme at full volume.
		Assert.Equal("menu_theme 1", MenuAudio.clip.name + " " + MenuAudio.volume);
		Assert.True(MenuAudio.isPlaying);
		Do("click SettingsButton", "wait 0.1");
		// The slider value is set directly; after a short wait the menu source follows it to 0.25.
		PC.musicVol.scrollValue = 0.25f;
		Do("wait 0.1");
		Assert.Equal(0.25f, MenuAudio.volume);
		StartLevel("Level_0102");
		Assert.Equal(0.25f, Sound_Manager.Instance().MusicVolume);
		// Returning from the level switches the menu to the map loop, still at the slider's 0.25.
		Game_Manager.BackToMenu("Level_0102");
		Do("wait 3");
		Assert.Equal("02_Start minimapa_music_loop 0.25", Application.loadedLevelName + " " + MenuAudio.clip.name + " " + MenuAudio.volume);
		Assert.True(MenuAudio.isPlaying);
		Do("send MenuMusic StartMusicFading", "wait 0.5");
		// Fading lowers the volume over time: from 0.25 to about 0.15 after half a second, checked
		// to two decimals.
		Assert.Equal(0.15f, MenuAudio.volume, 2);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void EachSocialButtonOpensItsPageAndPaysOnceAlsoAfterARestart()
	{
		StartMenu();
		string[] buttons = { "click FacebookLikeUs", "click FacebookPostAboutUs", "click TwitterFollowUs", "click TwitterTwittAboutUs" };
		string[] badges = { "FacebookLikeUsBandana", "FacebookPostAboutUsBandana", "TwitterFollowUsBandana", "TwitterTwittAboutUsBandana" };
		// Each of the four clicks opens its page at once, but no skulls or badges appear yet.
		Do(buttons);
		Assert.Equal(4, Engine.OpenedUrls.Count);
		Assert.Equal("0 inactive inactive inactive inactive", Show(new[] { "playerSkulls" }.Concat(badges).ToArray()));
		Do("wait 1.1");
		// After 1.1 s the rewards arrive: 16 skulls in all and every badge shown.
		Assert.Equal("16 active active active active", Show(new[] { "playerSkulls" }.Concat(badges).ToArray()));
		// A second round of clicks pays nothing, and the 16 skulls and the badges survive the
		// restart.
		Do(buttons);
		Do("wait 1.1");
		Restart();
		Assert.Equal("16 active active active active", Show(new[] { "playerSkulls" }.Concat(badges).ToArray()));
		Do(buttons);
		Do("wait 1.1");
		Assert.Equal("16", Print("playerSkulls"));
		// After the restart the clicks open no page at all and pay nothing, so the wallet stays at
		// 16.
		Assert.Empty(Engine.OpenedUrls);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
