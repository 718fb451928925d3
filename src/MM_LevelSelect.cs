using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level-select map. allWorlds holds every level button in play order: 15 for each of worlds
/// 1 to 4, then 10 for world 5. A level is playable when the one before it is passed (the first
/// level always is; worlds 2 to 4 also open when bought). Dark mode reads the "dm" save names,
/// except for world 5, which has no dark levels.
/// </summary>
public class MM_LevelSelect : MonoBehaviour
{
	public List<LevelButton_Level_World> allWorlds;
	public SelectedLevelInfo selectedLevelInfo;

	// The normal/dark switch; MM_Manager hides it on world 5.
	public GameObject diffContainer;

	public GameObject animatedBackGround;
	public GameObject staticBackGround;

	/// <summary>
	/// Sets every button from the saved progress. On the way back from a level passed for the first
	/// time (Game_Manager's lastLevelName and lastStars), the path to the next level is drawn.
	/// </summary>
	public void StartMM_Select()
	{
		ChangeAnimBackGroundToStatic(Game_Manager.IsInDarkMode());

		bool prevPassed = true;
		MM_LevelStats newPath = null;

		for (int i = 0; i < allWorlds.Count; i++)
		{
			LevelButton_Level_World button = allWorlds[i];
			string key = SaveKey(button.levelName);
			bool passed = Game_Manager.GetLevelUnlocked(key);

			// World 5 follows the normal last level of world 4 in both modes.
			if (i == 60)
				prevPassed = Game_Manager.GetLevelUnlocked(allWorlds[59].levelName);

			button.SetState(passed, i == 0 || prevPassed || IsWorldBought(i), IsNightmare(button.levelName));

			MM_LevelStats stats = button.GetComponent<MM_LevelStats>();
			if (stats)
			{
				stats.ShowStats(key, passed);
				if (passed && key == Game_Manager.Instance().lastLevelName && Game_Manager.Instance().lastStars > 0)
					newPath = stats;
			}
			prevPassed = passed && !(stats && stats.isDrawingPath);
		}

		if (newPath)
		{
			Game_Manager.Instance().lastLevelName = string.Empty;
			newPath.ShowNewPath();
		}
	}

	public void UnselectButtons()
	{
		foreach (LevelButton_Level_World button in allWorlds)
			button.Unselect();
	}

	/// <summary>
	/// Clears the controller start selection, so the menu picks the level to focus.
	/// </summary>
	public void UnselectButtons02()
	{
		foreach (LevelButton_Level_World button in allWorlds)
		{
			UIButtonKeys keys = button.GetComponent<UIButtonKeys>();
			if (keys)
				keys.startsSelected = false;
		}
	}

	/// <summary>
	/// The title screen uses the animated background; dark mode uses the still one.
	/// </summary>
	public void ChangeAnimBackGroundToStatic(bool b)
	{
		staticBackGround.SetActive(b);
		animatedBackGround.SetActive(!b);
	}

	/// <summary>
	/// Toggles dark mode, once world 1 is passed (Level_0115, the same check as the menu's dark-mode
	/// notice), and keeps the chosen level if it is playable in the new mode.
	/// </summary>
	public void SwitchToDarkMode()
	{
		if (!Game_Manager.GetLevelUnlocked("Level_0115"))
			return;

		Game_Manager.IsInDarkMode(!Game_Manager.IsInDarkMode());

		string current = selectedLevelInfo.lvlToPlay ?? string.Empty;
		StartMM_Select();

		int index = 0;
		for (int i = 0; i < allWorlds.Count; i++)
		{
			if (current.StartsWith(allWorlds[i].levelName))
				index = i;
		}
		if (allWorlds[index].isPlayable)
		{
			allWorlds[index].Select();
			return;
		}

		// Otherwise the next level to play in the same world.
		int start = index < 60 ? index / 15 * 15 : 60;
		for (int i = start; i < allWorlds.Count && i < start + 15; i++)
		{
			if (allWorlds[i].isPlayable && !allWorlds[i].isUnlocked)
			{
				allWorlds[i].Select();
				return;
			}
		}

		// None in that world: the next level to play in the new mode, as the level select opens on it.
		MM_Manager.Instance().ShowGridPosition(true);
	}

	public static bool IsNightmare(string levelName)
	{
		return Game_Manager.IsInDarkMode() && !levelName.StartsWith("Level_05");
	}

	private static string SaveKey(string levelName)
	{
		return IsNightmare(levelName) ? levelName + "dm" : levelName;
	}

	private static bool IsWorldBought(int i)
	{
		return (i == 15 && Game_Manager.GetWorld02Unlocked())
			|| (i == 30 && Game_Manager.GetWorld03Unlocked())
			|| (i == 45 && Game_Manager.GetWorld04Unlocked());
	}
}
