/*
 * Each frame, matches the main menu to the input mode. With a gamepad it swaps the quit, controls
 * and settings menus for their gamepad versions, shows the credits back button and maps pad
 * buttons on the world-select screen. Without one it restores the mouse versions. The world-select
 * screen counts as showing only when its x position is exactly 0.
 */
using UnityEngine;

public class Xbox_pad_menu : MonoBehaviour {

	public GameObject quitMenu;
	public GameObject xboxQuitMenu;

	public GameObject xboxBackCredits;

	public GameObject controlsMenu;
	public GameObject xboxControlsMenu;

	public GameObject settingsMenu;
	public GameObject xboxSettingsMenu;

	public GameObject worldSelectMenu;
	public GameObject xboxWorldSelectButtons;
	public GameObject worldSelectButtons;

	public GameObject xboxControlPanel;
	public GameObject pcControlPanel;
	
	// Update is called once per frame
	void Update () {
	
		if(Game_Manager.isXboxController())
		{
			// Each swap runs only while the mouse version is active, so it happens once per mode
			// change.
			if(quitMenu.activeSelf)
			{
				quitMenu.SetActive(false);
				xboxQuitMenu.SetActive(true);
			}

			// While MM_Manager reports the quit prompt, Jump quits the application.
			if(MM_Manager.Instance().isQuit)
			{
				if(Input.GetButtonDown("Jump"))
				{
					Application.Quit();
				}
			}
			
			if(!xboxBackCredits.activeSelf)
			{
				xboxBackCredits.SetActive(true);
			}
			
			if(controlsMenu.activeSelf)
			{
				controlsMenu.SetActive(false);
				xboxControlsMenu.SetActive(true);

				xboxControlPanel.SetActive(true);
				pcControlPanel.SetActive(false);
			}
			
			if(settingsMenu.activeSelf)
			{
				settingsMenu.SetActive(false);
				xboxSettingsMenu.SetActive(true);
			}
			
			// This uses an exact float comparison, so a menu still moving near x = 0 counts as
			// hidden.
			if(worldSelectMenu.transform.position.x == 0)
			{
				xboxWorldSelectButtons.SetActive(true);
				worldSelectButtons.SetActive(false);
			}
			else
			{
				xboxWorldSelectButtons.SetActive(false);
				worldSelectButtons.SetActive(true);
			}
			
			if(worldSelectMenu.transform.position.x == 0)
			{
				// Jump plays the selected level, SpeedUp returns to the title, StrategicMode
				// switches to dark mode and XboxX only logs. The shoulder buttons step between
				// worlds.
				if(Input.GetButtonDown("Jump"))
				{
					MM_Manager.Instance().mm_levelSelect.selectedLevelInfo.PlaySelectedLevel();
				}
				
				if(Input.GetButtonDown("SpeedUp"))
				{
					MM_Manager.Instance().BackToTitle();
				}
				
				if(Input.GetButtonDown("StrategicMode"))
				{
					MM_Manager.Instance().mm_levelSelect.SwitchToDarkMode();
				}
				
				if(Input.GetButtonDown("XboxX"))
				{
					Debug.Log("LEADERBOARD");
				}
				
				if(Input.GetButtonDown("ChangeZombieRight"))
				{
					MM_Manager.Instance().ShowNextWorld();
				}
				
				if(Input.GetButtonDown("ChangeZombieLeft"))
				{
					MM_Manager.Instance().ShowPrevWorld();
				}
				
				if(Input.GetAxisRaw("Horizontal") > 0)
				{
					
				}
			}
		}
		
		
		// Restores the mouse menus, again only when each one is not already active.
		if(!Game_Manager.isXboxController())
		{
			if(!quitMenu.activeSelf)
			{
				quitMenu.SetActive(true);
				xboxQuitMenu.SetActive(false);
			}
			
			if(xboxBackCredits.activeSelf)
			{
				xboxBackCredits.SetActive(false);
			}
			
			if(!controlsMenu.activeSelf)
			{
				controlsMenu.SetActive(true);
				xboxControlsMenu.SetActive(false);

				xboxControlPanel.SetActive(false);
				pcControlPanel.SetActive(true);
			}
			
			if(!settingsMenu.activeSelf)
			{
				settingsMenu.SetActive(true);
				xboxSettingsMenu.SetActive(false);
			}
			
			// The mouse world buttons come back only while the world-select screen sits at x = 0.
			if(!worldSelectButtons.activeSelf)
			{
				if(worldSelectMenu.transform.position.x == 0)
				{
					xboxWorldSelectButtons.SetActive(false);
					worldSelectButtons.SetActive(true);
				}
			}
		}
	}
}
