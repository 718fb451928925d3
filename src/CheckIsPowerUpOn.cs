/*
 * Deactivates its object at start when the loaded scene is one of the first levels by name: 0101
 * to 0105 when removePower is set, 0101 to 0107 otherwise.
 */
using UnityEngine;

public class CheckIsPowerUpOn : MonoBehaviour
{
	public bool removePower;
	private void Start ()
	{
		string levelName = Application.loadedLevelName;	

		// For example, in Level_0106 the object stays active only when removePower is true.
		if (removePower)
		{
			if (levelName == "Level_0101" || levelName == "Level_0102" || levelName == "Level_0103" || levelName ==
				"Level_0104" || levelName == "Level_0105")
			{
				gameObject.SetActive(false);
			}
		}
		else
		{
			if (levelName == "Level_0101" || levelName == "Level_0102" || levelName == "Level_0103" || levelName ==
				"Level_0104" || levelName == "Level_0105" || levelName == "Level_0106" || levelName == 
				"Level_0107")
			{
				gameObject.SetActive(false);
			}	
		}
	}
}
