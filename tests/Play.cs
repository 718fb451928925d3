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
}
