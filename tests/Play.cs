// What every test starts from: an empty save, a fresh engine with the example's scenes, and the player's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt"));
		PlayerPrefs.DeleteAll();
		Input.Reset();
		Steamworks.SteamUserStats.achievements.Clear();
		Steamworks.SteamFriends.openedPages.Clear();
		Steamworks.SteamApps.gameLanguage = "english";
		Engine.Reset();
		Scenes.Register();
	}

	/// <summary>Runs the player's command lines, one a line; returns what they printed.</summary>
	protected static string Do(params string[] lines)
	{
		string printed = "";
		foreach (string line in lines) printed += Commands.Run(line);
		return printed;
	}

	protected static string Print(string name) { return Commands.Print(name); }

	/// <summary>
	/// Starts the game (the boot scene's first frame: first-launch resolution, Steam's language) and
	/// opens the menu, where the title screen spawns the profile's Game_Manager.
	/// </summary>
	protected static void StartMenu()
	{
		Engine.LoadFirstScene();
		Engine.Frame();
		Engine.Load("02_Start");
		Do("wait 2");
	}

	/// <summary>From the menu into a level, as the level select's play button does.</summary>
	protected static void StartLevel(string level)
	{
		StartMenu();
		Game_Manager.LoadLevel(level);
		for (int frame = 0; frame < 1000 && Application.loadedLevelName != level; frame++) Engine.Frame();
		Assert.Equal(level, Application.loadedLevelName);
		if (InGameHUD.Instance().tutorialPanel) Do("click TutorialClose");
		Do("wait 1");
	}
}
