/*
 * Deactivates its object at start when Game_Manager reports a RAM usage limit, so the object stays
 * active only when no limit is reported.
 */
using UnityEngine;

public class RamUsageLimit : MonoBehaviour
{
	private void Start()
	{
		if (Game_Manager.getRamUsageLimit())
		{
			gameObject.SetActive(false);
		}
	}
}
