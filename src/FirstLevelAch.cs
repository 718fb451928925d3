using UnityEngine;

public class FirstLevelAch : MonoBehaviour {

	private static FirstLevelAch instance;
	
	int temp;
	bool szybkiBool = true;

	/// <summary>
	/// Cached lookup; the scene search runs again for as long as no instance exists.
	/// </summary>
	public static FirstLevelAch Instance()
  	{
    if(instance)
      return instance;
    instance = FindObjectOfType(typeof(FirstLevelAch)) as FirstLevelAch;
    return instance;
  	}

	void Start () 
	{
		// Takes the kill count at start; Update keeps comparing until the count changes, then
		// stops checking.
		temp = AchievementManager.Instance().zombieKilled;
		Debug.Log ("temop " + temp);
	}
	
	void Update () {
		
		if (szybkiBool)
		{
			Debug.Log ("temo " + temp);
			if (temp != AchievementManager.Instance().zombieKilled)
			{
				Debug.Log ("temo " + temp + " achw manager " +AchievementManager.Instance().zombieKilled);	
				szybkiBool = false;
			}
		}
	}
}
