// From the menu into a level: worlds, level select, loading, cutscenes, dark mode, back to the menu.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play
{
	/// <summary>Saves these levels as passed on profile one, under the game's own key.</summary>
	static void Passed(params string[] levels)
	{
		// For Level_0101 the key is islvlUnlockedLevel_0101one, the key a won level also sets to
		// 1.
		foreach (string level in levels) PlayerPrefs.SetInt("islvlUnlocked" + level + "one", 1);
	}

	/// <summary>The world grid on screen (the one placed at zero).</summary>
	static string Grid()
	{
		// Checks Word01 to Word05 and keeps those at exactly zero localPosition; one shown world
		// gives e.g. "Word02", none gives an empty string.
		return string.Join(" ", Enumerable.Range(1, 5).Select(w => "Word0" + w).Where(w => Commands.Find(w).transform.localPosition == Vector3.zero));
	}

	static string Preview() { return Print("levelLabel") + " " + Print("scoreLabel") + " " + Print("timeLabel"); }

	/// <summary>
	/// Takes the first PlayVideo in the scene; with none, the cast gives null and reading
	/// movTexture throws.
	/// </summary>
	static MovieTexture Movie() { return ((PlayVideo)Object.FindObjectOfType(typeof(PlayVideo))).movTexture; }

	static string Sprites(params string[] buttons)
	{
		// Strips the prefix, so LevelSelect_Btn_Locked reads Locked.
		return string.Join(" ", buttons.Select(b => Print(b).Replace("LevelSelect_Btn_", "")));
	}

	[Fact]
	public void PickingAWorldShowsOnlyItsGridWithButtonsFromTheSavedProgress()
	{
		Passed("Level_0101");
		StartMenu();
		Do("click ButtonPlay", "wait 1");
		Assert.Equal("Word01 inactive", Grid() + " " + Print("NightmareMode"));
		// With only Level_0101 passed, the next level, 0102, starts selected and 0103 is locked;
		// clicking 0101 selects it and returns 0102 to Normal.
		Assert.Equal("Normal Selected Locked", Sprites("Level_0101", "Level_0102", "Level_0103"));
		Do("click Level_0101");
		Assert.Equal("Selected Normal Locked", Sprites("Level_0101", "Level_0102", "Level_0103"));
		Do("click NextWorld");
		Assert.Equal("Word02", Grid());
		Assert.Equal("Locked", Sprites("Level_0201"));
		Do("click PrevWorld");
		Assert.Equal("Word01", Grid());
		Do("click BackButton", "wait 1");
		Assert.Equal("active", Print("ButtonPlay"));
		// BackButton moves the level select menu out to x 10000 as the play button comes back.
		Assert.Equal(10000, Commands.Find("LevelSelectMenu").transform.localPosition.x);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void APickedLevelShowsItsBestScoreAndTimeAndPlayWithNoLevelOnlyWarns()
	{
		Passed("Level_0101");
		PlayerPrefs.SetInt("playerScoreLevel_0101one", 4500);
		PlayerPrefs.SetString("bestTimeOnLevelLevel_0101one", "0:25");
		StartMenu();
		// PlayLevel clicked before any level is picked leaves the menu loaded.
		Do("click PlayLevel", "wait 1");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Do("click ButtonPlay", "wait 1");
		// The preview opens on the next level, 1-2, with no score and a blank time; picking 1-1
		// shows the stored 4500 and 0:25.
		Assert.Equal("1-2 0 --:--", Preview());
		Do("click Level_0101");
		Assert.Equal("1-1 4500 0:25", Preview());
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void PlayingALevelGoesThroughTheLoadingScene()
	{
		Passed("Level_0101");
		StartMenu();
		Do("click ButtonPlay", "wait 1", "click World01", "click Level_0102", "click PlayLevel", "wait 0.02");
		// The Loading scene comes first and hands over to the level one step later.
		Assert.Equal("Loading", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("Level_0102", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void AWorldsFirstLevelPlaysItsCutsceneUntilSkipped()
	{
		StartMenu();
		Do("click ButtonPlay", "wait 1", "click PlayLevel", "wait 0.02");
		// With nothing passed, world one's first level loads CutScene01 first, and Escape skips it
		// into Level_0101.
		Assert.Equal("CutScene01", Application.loadedLevelName);
		Do("wait 4");
		Assert.True(Movie().isPlaying);
		Assert.Equal("active", Print("playMovieObject"));
		Do("key Escape", "wait 0.1");
		Assert.Equal("Level_0101", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void WorldFourLoadsWithoutAMovieAndTheOutroSizedToTheScreenEndsOnWorldFive()
	{
		Passed("Level_0315");
		StartMenu();
		Do("click ButtonPlay", "wait 1", "click World04", "click PlayLevel", "wait 4");
		// Passing Level_0315 opens world four, whose cutscene plays no movie and gives way to
		// Level_0401 a second later.
		Assert.Equal("CutScene04", Application.loadedLevelName);
		Assert.False(Movie().isPlaying);
		Do("wait 1");
		Assert.Equal("Level_0401", Application.loadedLevelName);
		StartLevel("Level_0415");
		Do("wait 3", "key Return", "wait 1", "send HUD SetZombieRunner", "send HUD SpawnRightDir", "wait 9");
		// The screen is 4:3 only while the outro loads and is set back to 1280x720 before the
		// check, so the movie's scale must keep the value taken at 4:3.
		Screen.SetResolution(1024, 768, false);
		Do("click ButtonNextLevel", "wait 1.1");
		Screen.SetResolution(1280, 720, false);
		Assert.Equal("CutSceneOutro", Application.loadedLevelName);
		Assert.Equal(1 / 1.34105f, Commands.Find("playMovieObject").transform.localScale.x, 4);
		Do("wait 7");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal("Word05", Grid());
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void DarkModeIsOfferedOnceAfterWorldOneAndPlaysTheDarkLevelsButNotInWorldFive()
	{
		// Passes Level_0101 to Level_0115 (l.ToString("00") gives 01 to 15) plus Level_0415.
		Passed(Enumerable.Range(1, 15).Select(l => "Level_01" + l.ToString("00")).Append("Level_0415").ToArray());
		// Dark-mode keys carry dm before the profile suffix, so 77 is Level_0101's dark score and
		// 5 is Level_0501's normal one.
		PlayerPrefs.SetInt("playerScoreLevel_0101dmone", 77);
		PlayerPrefs.SetInt("playerScoreLevel_0501one", 5);
		StartMenu();
		Assert.Equal("active", Print("NightmareMode"));
		Do("click DarkModeOk", "wait 1");
		Assert.Equal("inactive", Print("NightmareMode"));
		Do("click ButtonPlay", "wait 1");
		// After the offer the grid opens on world two at 2-1; DarkMode switches to world one's
		// dark levels, where only 1-1 is open despite the fifteen normal passes.
		Assert.Equal("Word02 2-1", Grid() + " " + Print("levelLabel"));
		Do("click DarkMode");
		Assert.Equal("Word01 1-1 77 --:--", Grid() + " " + Preview());
		Assert.Equal("Selected Locked", Sprites("Level_0101", "Level_0102"));
		Do("click World05");
		// World five shows its normal score and hides the DarkMode button; back in world one the
		// dark score and the button return.
		Assert.Equal("5-1 5 --:-- inactive", Preview() + " " + Print("DarkMode"));
		Do("click World01");
		Assert.Equal("1-1 77 --:-- active", Preview() + " " + Print("DarkMode"));
		Do("click PlayLevel", "wait 7");
		Assert.Equal("Level_0101dm", Application.loadedLevelName);
		StartMenu();
		// Once accepted, the dark-mode offer does not come back on the next menu start.
		Assert.Equal("inactive", Print("NightmareMode"));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void BackToTheMenuFromALevelOpensOnThatLevelsWorld()
	{
		foreach (string level in new[] { "Level_0203", "Level_0505" })
		{
			StartLevel(level);
			Do("wait 3", "key Escape", "wait 1", "click LevelSelectButton", "wait 1");
			Assert.Equal("02_Start", Application.loadedLevelName);
			// level[7] is the world digit: "Level_0203"[7] is '2', giving Word02, and Level_0505
			// gives Word05.
			Assert.Equal("Word0" + level[7], Grid());
			Assert.Equal("Selected", Sprites(level));
		}
		Assert.Equal(0, Engine.ErrorCount);
	}
}
