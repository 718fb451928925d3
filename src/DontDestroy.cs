/*
 * Marks its object in Awake so it survives later scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
