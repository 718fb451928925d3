/*
 * Holds the game's audio clips, volumes and play switches, and persists across scene loads. Awake
 * registers the singleton and reads the music and SFX volumes from PlayerPrefs, defaulting each to
 * 1. Level_Manager copies one world's playlists into soundArcadeTheme and soundStrategicTheme,
 * sets playMusic and playSFX, and applies the volumes each time it starts a clip.
 */
using UnityEngine;


public class Sound_Manager : MonoBehaviour
{
	public bool playMusic = false;
	public bool playSFX = true;
	
	public AudioClip soundTutorialShow;
	public AudioClip soundTutorialHide;
	
	public AudioClip soundZombiePanelShow;
	public AudioClip soundZombiePanelHide;
	public AudioClip soundZombieSelectRunner;
	public AudioClip soundZombieSelectCrawler;
	public AudioClip soundZombieSelectGas;
	public AudioClip soundZombieSelectSleepwalker;
	
	public AudioClip soundLevelStart;
	public AudioClip soundLevelComplete;
	public AudioClip soundLevelCompleteHide;
	public AudioClip soundLevelFailed;
	
	public AudioClip soundLevelNewRecordAppears;
	public AudioClip soundLevelRewardRightAppears;
	public AudioClip soundLevelScoreLoop;
	public AudioClip soundLevelScoreStop;
	
	public AudioClip soundLevelStarFirst;
	public AudioClip soundLevelStarSecond;
	public AudioClip soundLevelStarThird;
	
	/// <summary>
	/// Active playlists, overwritten at each level start from the per-world arrays below.
	/// </summary>
	public AudioClip[] soundArcadeTheme;
	public AudioClip[] soundStrategicTheme;

	//////// only for in-game theme choise
	public AudioClip[] soundArcadeThemeWorld01;
	public AudioClip[] soundStrategicThemeWorld01;
	public AudioClip[] soundArcadeThemeWorld02;
	public AudioClip[] soundStrategicThemeWorld02;
	public AudioClip[] soundArcadeThemeWorld03;
	public AudioClip[] soundStrategicThemeWorld03;


	/// <summary>
	/// Read by Level_Manager's play methods and set onto the music or effects source before each
	/// clip starts.
	/// </summary>
	public float MusicVolume = 1f;
	public float SfxVolume = 1f;

	public AudioClip soundMenuTheme;
	
	
	
	
	static Sound_Manager instance;
	static public Sound_Manager Instance()
	{
		if (instance !=null) return (instance);
		
		instance = FindObjectOfType(typeof(Sound_Manager)) as Sound_Manager;
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(transform.gameObject);
		MusicVolume = PlayerPrefs.GetFloat("musicVolume",1);
		SfxVolume = PlayerPrefs.GetFloat("sfxVolume",1);
	}
}
