/*
 * In OnGUI, draws five immediate-mode buttons spaced 50 pixels apart around the vertical centre,
 * each loading a scene by build index. Levels 1 to 4 load indices 2 to 5, and the splash button
 * loads index 0.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2-100, 150, 50), "Level 1"))
		{
			Application.LoadLevel(2);
		}
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2-50, 150, 50), "Level 2"))
		{
			Application.LoadLevel(3);
		}
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2, 150, 50), "Level 3"))
		{
			Application.LoadLevel(4);
		}
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2+50, 150, 50), "Level 4"))
		{
			Application.LoadLevel(5);
		}
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2+100, 150, 50), "Splash Screen"))
		{
			Application.LoadLevel(0);
		}
	}
}
