using UnityEngine;

/// <summary>
/// A brain to pick up (a trigger box). Level_Manager counts the active ones at level start; a
/// living zombie that touches one collects it, and the brain goes away at once so it counts once.
/// </summary>
public class BrainPoint : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		ZombieObject zo = other.GetComponent<ZombieObject>();
		if (zo == null || zo.IS_CRASHED_ALL())
			return;

		Level_Manager.Instance().BrainCollected();
		zo.brainCollect();
		gameObject.SetActive(false);
	}

	void OnCollisionEnter(Collision collision)
	{
		OnTriggerEnter(collision.collider);
	}
}
