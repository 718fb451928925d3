// Stand-in for Steamworks.NET's SteamManager (global namespace): reports Steam as running while isSteamworksOn, and runs the Steam callbacks each frame.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	public static SteamManager s_instance;
	public bool isSteamworksOn = true;

	public static bool Initialized { get { return s_instance != null && s_instance.isSteamworksOn; } }

	/// The first one is kept across scenes; a later one destroys its object, as Steamworks.NET's does.
	void Awake()
	{
		if (s_instance != null) { Destroy(gameObject); return; }
		s_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy() { if (s_instance == this) s_instance = null; }

	void Update() { Steamworks.SteamAPI.RunCallbacks(); }
}
