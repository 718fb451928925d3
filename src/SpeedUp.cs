/*
 * Sets the time scale to 1.6 while a Shift key or this object is held and back to 1 on release.
 * The keyboard path is ignored in strategic mode or while the HUD flag is set; the press handler
 * has no such condition.
 */
using UnityEngine;

public class SpeedUp : MonoBehaviour
{
	void Update ()
	{
		if (!Level_Manager.Instance().isStrategicMode && !Game_Manager.isHUDEnabled)
		{
			if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift))
			{
				Time.timeScale = 1.6f;
			}
			if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
			{
				Time.timeScale = 1f;	
			}
		}
	}

	/// <summary>
	/// b is true on press and false on release, so any release restores normal speed.
	/// </summary>
	void OnPress( bool b )
	{
		if (b == true)
		{
			Time.timeScale = 1.6f;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
}
