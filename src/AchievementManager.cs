using UnityEngine;
using Steamworks;

/// <summary>
/// Reports the game's achievements to Steam's user stats. Each one is set and stored once; one
/// that Steam already holds is not sent again. Nothing is sent while Steam is not running.
/// </summary>
public class AchievementManager : MonoBehaviour
{
	public int zombieKilled = 0;

	// Stars needed for the star collector achievement.
	private const int starsForCollector = 100;

	private static AchievementManager instance;

	public static AchievementManager Instance()
	{
		if (instance != null)
			return instance;
		instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Counts a zombie death; the first one earns the first-kill achievement.
	/// </summary>
	public static void Killed()
	{
		if (Instance())
			Instance().zombieKilled++;
		Report("ACH_KILL_FIRST");
	}

	/// <summary>
	/// Called on every level complete; only a dark-mode level ("dm" suffix) counts.
	/// </summary>
	public static void DarkModeChallenge()
	{
		if (Application.loadedLevelName.EndsWith("dm"))
			Report("ACH_DARK_MODE_CHALLENGE");
	}

	public static void UnlockZombie(int i)
	{
		Report("ACH_UNLOCK_ZOMBIE_0" + i);
	}

	public static void UnlockTechnology(int i)
	{
		Report("ACH_UNLOCK_TECHNOLOGY_0" + i);
	}

	public static void CompletePhase(int i)
	{
		Report("ACH_COMPLETE_PHASE_0" + i);
	}

	public static void Specialist01()
	{
		Report("ACH_SPECIALIST_01");
	}

	public static void Specialist02()
	{
		Report("ACH_SPECIALIST_02");
	}

	public static void Bonus10()
	{
		Report("ACH_BONUS_10");
	}

	public static void Pacyfist()
	{
		Report("ACH_PACIFIST");
	}

	/// <summary>
	/// Checked whenever stars change; earned once the profile holds starsForCollector stars.
	/// </summary>
	public static void StarCollector()
	{
		if (Game_Manager.Instance() != null && Game_Manager.GetAllStars() >= starsForCollector)
			Report("ACH_STAR_COLLECTOR");
	}

	private static void Report(string id)
	{
		if (SteamManager.s_instance == null || !SteamManager.s_instance.isSteamworksOn || !SteamManager.Initialized)
			return;

		bool achieved;
		if (SteamUserStats.GetAchievement(id, out achieved) && achieved)
			return;

		SteamUserStats.SetAchievement(id);
		SteamUserStats.StoreStats();
		Debug.Log("Achievement " + id);
	}
}
