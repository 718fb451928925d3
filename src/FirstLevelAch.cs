/*
 * Records the achievement manager's zombie kill count at start, then checks and logs it each frame
 * until the count changes, after which it stops checking. A static accessor finds the scene's
 * instance on first use and caches it.
 */
using UnityEngine;

public class FirstLevelAch : MonoBehaviour {

	private static FirstLevelAch instance;
	
	int killsAtStart;
	bool watchingKills = true;

	public static FirstLevelAch Instance()
  	{
    if(instance)
      return instance;
    // FindObjectOfType returns null when no instance exists, so callers can get null back.
    instance = FindObjectOfType(typeof(FirstLevelAch)) as FirstLevelAch;
    return instance;
  	}

	void Start () 
	{
		killsAtStart = AchievementManager.Instance().zombieKilled;
		Debug.Log ("temop " + killsAtStart);
	}
	
	void Update () {
		
		if (watchingKills)
		{
			Debug.Log ("temo " + killsAtStart);
			if (killsAtStart != AchievementManager.Instance().zombieKilled)
			{
				Debug.Log ("temo " + killsAtStart + " achw manager " +AchievementManager.Instance().zombieKilled);	
				// Clearing the flag stops the per-frame check after the first change in the kill
				// count.
				watchingKills = false;
			}
		}
	}
}
