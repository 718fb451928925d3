/*
 * At start, if the level manager reports no crawler, mutant crawler or bonus crawler above zero,
 * deactivates each object under this one that has a trigger BoxCollider.
 */
using UnityEngine;

public class TriggerSetter : MonoBehaviour
{
	private void Start()
	{
		if (Level_Manager.Instance().crawler > 0 || Level_Manager.Instance().mutCrawler > 0 || Level_Manager.Instance().bonusCrawler > 0)
		{
			return;
		}
		
		// GetComponentsInChildren also returns this object's own collider and skips inactive
		// children. A trigger on this object therefore deactivates it too.
		BoxCollider[] allCh = GetComponentsInChildren<BoxCollider>();
		
		foreach(BoxCollider child in allCh)
		{
			if (child.isTrigger)
			{
				child.gameObject.SetActive(false);
			}
		}
	}
}
