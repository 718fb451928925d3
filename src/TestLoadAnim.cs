/*
 * Loads the scene at build index 2 as soon as this object starts.
 */
using UnityEngine;

public class TestLoadAnim : MonoBehaviour
{
	private void Start()
	{
		Application.LoadLevel(2);
	}
}
