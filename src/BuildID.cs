/*
 * Keeps its object across scene loads and draws the integer stored under the firstStart key as a
 * label in the screen's top-left corner.
 */
using UnityEngine;

public class BuildID : MonoBehaviour
{
	Resolution[] resolutions;
	
	private void Start()
	{
		DontDestroyOnLoad(gameObject);
		resolutions = Screen.resolutions;
	}
	
	private void OnGUI()
	{
		// PlayerPrefs.GetInt returns 0 when the key has never been written.
		GUI.Label(new Rect(0f, 0f, 200f, 200f), " " + PlayerPrefs.GetInt("firstStart"));
	}
}
