using UnityEngine;

/// <summary>
/// The stars of one level button and the dotted path to the next button. A path is drawn the first
/// time the player comes back from passing the level; when the drawing ends, Lines calls
/// UnlockNextLevel. The last level of a world has no path.
/// </summary>
public class MM_LevelStats : MonoBehaviour
{
	public GameObject starComplete;
	public GameObject starBrainMax;
	public GameObject starGoldTime;

	public Lines lineToNext;
	public LevelButton_Level_World nextLevel;

	// While the new path is drawn, a refresh of the map leaves the path and the next button be.
	public bool isDrawingPath;

	/// <summary>
	/// key is the level's save name (with "dm" in dark mode).
	/// </summary>
	public void ShowStats(string key, bool passed)
	{
		starComplete.SetActive(Game_Manager.GetLevelComplete(key));
		starBrainMax.SetActive(Game_Manager.GetLevelIsBrainsMax(key));
		starGoldTime.SetActive(Game_Manager.GetLevelIsGoldTime(key));

		if (lineToNext && !isDrawingPath)
		{
			if (passed)
				lineToNext.LineUnlock();
			else
				lineToNext.LineHide();
		}
	}

	/// <summary>
	/// The next button stays locked until the path is drawn.
	/// </summary>
	public void ShowNewPath()
	{
		if (!lineToNext || !nextLevel)
			return;
		isDrawingPath = true;
		nextLevel.SetState(nextLevel.isUnlocked, false, false);
		lineToNext.LineHide();
		lineToNext.ShowLineToNextButton();
	}

	public void UnlockNextLevel()
	{
		isDrawingPath = false;
		nextLevel.SetState(nextLevel.isUnlocked, true, MM_LevelSelect.IsNightmare(nextLevel.levelName));
		if (nextLevel.animation)
			nextLevel.animation.Play();
		nextLevel.Select();
	}
}
