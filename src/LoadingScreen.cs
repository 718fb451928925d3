using UnityEngine;

/// <summary>
/// The "Loading" scene's loader: on Start it loads the scene Game_Manager.LevelToLoad(name) stored
/// before the game switched to this scene (a level, or "02_Start" for the menu).
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	void Awake()
	{
		// Time scale carries across scene loads (a sped-up level may be left at 1.6), so it is reset
		// before the next scene starts, as StartMe does.
		Time.timeScale = 1;
	}

	private void Start()
	{
		Application.LoadLevel(Game_Manager.LevelToLoad());
	}
}
