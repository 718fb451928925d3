using UnityEngine;

/// <summary>
/// The level-select map's sound source and its two stings; Lines plays them while a path to a new
/// level is drawn.
/// </summary>
public class LevelSelectMusic : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip Minimap_draw_path_loop;
	public AudioClip Minimap_show_new_level;

	private static LevelSelectMusic instance;

	public static LevelSelectMusic Instance()
	{
		if (instance != null)
			return instance;
		instance = FindObjectOfType(typeof(LevelSelectMusic)) as LevelSelectMusic;
		return instance;
	}

	void Awake()
	{
		instance = this;
		// Falls back to the source on this object when none is assigned.
		if (audioSource == null)
			audioSource = GetComponent<AudioSource>();
	}
}
