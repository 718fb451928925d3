/*
 * Each frame, shows the tutorial content only in strategic mode with no tutorial panel active and
 * the HUD off, choosing the Xbox or PC hint by the controller in use.
 */
using UnityEngine;

public class SteamLvl02tut : MonoBehaviour {
	
	public GameObject pctut, xboxtut;
	public GameObject _content;
	
	void Update () {
		if(Level_Manager.Instance().isStrategicMode && !InGameHUD.Instance().tutorialPanel.isTutorialActive && !Game_Manager.isHUDEnabled)
		{
			_content.SetActive(true);
			if(Game_Manager.isXboxController())
			{
				pctut.SetActive(false);
				xboxtut.SetActive(true);
			}
			if(!Game_Manager.isXboxController())
			{
				pctut.SetActive(true);
				xboxtut.SetActive(false);
			}
		}
		else
			_content.SetActive(false);
	}
}
