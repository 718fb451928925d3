/*
 * Coordinates the in-game HUD windows (pause, fail, restart, win, rescue, first-death, shop,
 * options, controls and tutorials) by toggling their GameObjects and mirroring which one is open
 * into InGameHUD flags. The show paths for those menus and the shop call ShowInfoPanel, which
 * plays the info-panel animation and arms a backdrop fade, and many also call ShowPanel, which
 * plays the main panel animation forward or in reverse and toggles the custom cursor. Update then
 * runs the fade each frame from the flags ShowInfoPanel set. Coroutines delay some steps by 0.5 s
 * or 0.8 s so they land after the animations. The shop exit button's message target is swapped
 * depending on whether the shop was opened over the pause menu.
 */
using UnityEngine;
using System.Collections;

public class HudWindowManager : MonoBehaviour {
	
	public HUD_PauseMenu pauseMenu;
	
	public HUD_LevelFail failMenu;
	
	public HUD_Restarts restartMenu;
	
	public SpawnLevelComplete winMenu;
	
	public RescuePack rescueMenu;
	
	public HUD_FirstDead firstDeadPanel;
	
	public GameObject shopInGame;
	public MM_Shop shopInGameScript;
	
	public GameObject optionsMenu;
	
	public GameObject controlsMenu;
	
	public UISprite fade;
	
	public UISprite fade2;
	
	public Animation animPanel;
	
	public Animation infoPanel;
	
	public GameObject backGround;
	/// <summary>
	/// True while the info panel is shown; ShowInfoPanel checks it so repeated show or hide calls
	/// don't restart the animation or the fade.
	/// </summary>
	[HideInInspector] public bool isInfoPanel;
	/// <summary>
	/// Set by ShowInfoPanel (canFadeOut also by a rescue hard exit) and consumed by Update, which
	/// clears each flag once the fade reaches its bound.
	/// </summary>
	[HideInInspector] public bool canFadeIn;
	[HideInInspector] public bool canFadeOut;
	[HideInInspector] public bool canFadeIn2;
	[HideInInspector] public bool canFadeOut2;
	
	public Transform hackPanel;
	
	public GameObject skipLevelButtonFail;
	public GameObject skipLevelButtonPause;
	public GameObject skipNumFail;
	public GameObject skipNumPause;
	
	public GameObject allTutorialsPanel;
	[HideInInspector] public Tutorials allTut;
	
	/// <summary>
	/// Holds the latest instance made by ShowFirstDeadPanel; HideFirst deactivates it, so a hide
	/// must follow a show.
	/// </summary>
	GameObject firstDeadCopy;
	
	/// <summary>
	/// TurnOffPanels and TurnOnPanels rewrite its functionName, so the shop's exit either returns
	/// to the pause menu or closes the shop.
	/// </summary>
	public UIButtonMessage shopButtonExitMessage;
	
	public void Awake() {
		// The backdrop stays hidden until ShowPanel turns it on.
		backGround.SetActive(false);
	}
	
	void Start() {
		// Both fade sprites start fully transparent; Update raises fade from zero.
		fade.alpha = 0;
		fade2.alpha = 0;
		
		skipLevelButtonFail.SetActive(false);
		skipLevelButtonPause.SetActive(false);
		skipNumFail.SetActive(false);
		skipNumPause.SetActive(false);
	}
	
	/// <summary>
	/// Swaps the pause menu for the controls window and updates the InGameHUD flags; HideControls
	/// reverses both and calls ShowButtonForce on the pause menu.
	/// </summary>
	public void ShowControls() {	
		controlsMenu.SetActive(true);
		pauseMenu.gameObject.SetActive(false);
		InGameHUD.Instance().isControlsOpen = true;
		InGameHUD.Instance().isPauseMenuOpen = false;
	}
	
	public void HideControls() {	
		controlsMenu.SetActive(false);
		pauseMenu.gameObject.SetActive(true);
		InGameHUD.Instance().isControlsOpen = false;
		InGameHUD.Instance().isPauseMenuOpen = true;
		pauseMenu.ShowButtonForce(); 
	}
	
	public void ShowOptions() {
		optionsMenu.SetActive(true);
		pauseMenu.gameObject.SetActive(false);
		InGameHUD.Instance().isOptionsOpen = true;
		InGameHUD.Instance().isPauseMenuOpen = false;
	}
	
	public void HideOptions() {
		optionsMenu.SetActive(false);
		pauseMenu.gameObject.SetActive(true);
		InGameHUD.Instance().isOptionsOpen = false;
		InGameHUD.Instance().isPauseMenuOpen = true;
		pauseMenu.ShowButtonForce(); 
	}
	
	/// <summary>
	/// Opens the shop from gameplay: pauses the level, turns off camera zoom, drag and selection,
	/// and hides the in-game buttons.
	/// </summary>
	public void ShopInGameShow() {
		shopInGame.SetActive(true);
		ShowInfoPanel(true);
		shopInGame.transform.localPosition = Vector3.zero;
		CameraFollow.Instance().cameraZoom.OFF();
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().selectObject.OFF();
		CameraFollow.Instance().isCustomZoom = false;
		
		Level_Manager.Instance().Pause(true);
		Level_Manager.Instance().RiskyUpdate();
		
		InGameHUD.Instance().InGameButtonsActive(false);
		
		shopInGameScript.ShowPowerUpBookmark();
		shopInGameScript.ShowSkullsBookmark();
		
		// isShopOpen becomes true only after 0.5 s, so ShopInGameHide called within that time does
		// nothing.
		StartCoroutine(DelShop());
	}
	
	/// <summary>
	/// Variant used from the pause menu: leaves the pause, camera controls and in-game buttons
	/// untouched because the pause menu already owns that state.
	/// </summary>
	public void ShopInGameShow02() {
		shopInGame.SetActive(true);
		ShowInfoPanel(true);
		shopInGame.transform.localPosition = Vector3.zero;
		
		Level_Manager.Instance().RiskyUpdate();
		
		shopInGameScript.ShowPowerUpBookmark();
		shopInGameScript.ShowSkullsBookmark();
	}
	
	IEnumerator DelShop() {
		yield return new WaitForSeconds(0.5f);
		
		InGameHUD.Instance().isShopOpen = true;
	}
	
	public void ShopInGameHide() {
		// Camera controls come back only in strategic mode with the zombie panel closed.
		if(InGameHUD.Instance().isShopOpen) {
			InGameHUD.Instance().isShopOpen = false;
			shopInGame.SetActive(false);
			
			InGameHUD.Instance().InGameButtonsActive(true);
			
			ShowInfoPanel(false);
			
			CameraFollow.Instance().isCustomZoom = true;
			Level_Manager.PauseGame(false);
			
			if(Level_Manager.Instance().isStrategicMode && !InGameHUD.Instance().isZombiePanelOpen) {
				CameraFollow.Instance().cameraZoom.ON();
				CameraFollow.Instance().dragCamera.ON();
				CameraFollow.Instance().selectObject.ON();
			}
		}
	}
	
	/// <summary>
	/// The hide path leaves the info panel and main panel alone; PauseBackToGame reverses those.
	/// </summary>
	public void ShowPauseMenuPanel(bool panelAnim, bool showPauseMenu) {
		
		if(showPauseMenu) {
			ShowInfoPanel(true);
			if(panelAnim) {
				ShowPanel(true);
			}
			pauseMenu.ShowPauseMenu(true, true);
		}
		//turn off pause menu window
		else	{
			pauseMenu.HidePauseMenu(true, false);
		}
	}
	
	public void PauseBackToGame() {
		ShowInfoPanel(false);
		// The info panel fades at once, while PanelDel calls BackFromPause and reverses the main
		// panel 0.5 s later.
		StartCoroutine(PanelDel());
	}
	
	IEnumerator PanelDel() {
		pauseMenu.BackFromPause();
		yield return new WaitForSeconds(0.5f);
		ShowPanel(false);
	}
	

	public void ShowFailMenuPanel(bool panelAnim, bool showFailMenu) {
	
		if(showFailMenu) {
			ShowInfoPanel(true);
			if(panelAnim) {
				ShowPanel(true);
			}
			failMenu.ShowFailMenu(true, true);
		}
		//turn off fail menu window
		else	{
			failMenu.HideFailMenu(true, false);
		}
	}
	
	/// <summary>
	/// Only a true argument does anything; the restart menu appears 0.5 s after the info panel
	/// starts, then canTrans is set.
	/// </summary>
	public void ShowRestartMenuPanel(bool b) {
		
		if(b) {
			InGameHUD.Instance().isRestartMenu = true;
			ShowInfoPanel(true);
			StartCoroutine(dshowRestartMenuPanel());
		}
	}
	
	IEnumerator dshowRestartMenuPanel() {
		yield return new WaitForSeconds(0.5f);
		restartMenu.ShowRestartMenu(true, true);
		InGameHUD.Instance().canTrans = true;
	}
	
	public void ShowWinMenuPanel(bool panelAnim, bool showWinMenu) {
		
		if(showWinMenu) {
			ShowInfoPanel(true);
			if(panelAnim) {
				ShowPanel(true);
			}
			winMenu.ShowFinishMenu(true, true);
			winMenu.ShowIdleStar();
		}
		else {
			winMenu.HideFinishMenu(true, false);
		}
	}
	
	/// <summary>
	/// False with hardExit reverses the panel and fades the backdrop out; false without hardExit
	/// changes nothing.
	/// </summary>
	public void ShowRescueMenuPanel(bool b, bool hardExit) {
		
		if(b) {
			ShowInfoPanel(true);
			ShowPanel(true);
			rescueMenu.ShowRescueMenu(true, true);
		}
		else if(hardExit){
			
			ShowPanel(false);
			canFadeOut = true;
			ShowInfoPanel(false);
		}
		else{
		}
	}
	
	public void ShowFirstDeadPanel() {
		
		// Shows a fresh copy parented under animPanel; firstDeadCopy keeps the latest copy so HideFirst
		// deactivates that one. Calling this twice leaves the earlier copy active.
		firstDeadCopy = Instantiate(firstDeadPanel.transform.gameObject, transform.position, transform.rotation) as GameObject;
		firstDeadCopy.transform.parent = animPanel.transform;
		firstDeadCopy.transform.localPosition = Vector3.zero;
		firstDeadCopy.gameObject.SetActive(true);
		firstDeadPanel.ShowFirstDeadMenu();
		ShowInfoPanel(true);
		ShowPanel(true);
		backGround.SetActive(false);
	}
	
	/// <summary>
	/// Unpausing and custom zoom are applied now and again in HideFirst, which after 0.8 s also
	/// hides the copy and re-enables every camera control.
	/// </summary>
	public void HideFirstDeadPanel() {
		
		ShowPanel(false);
		backGround.SetActive(false);
		CameraFollow.Instance().isCustomZoom = true;
		Level_Manager.PauseGame(false);
		ShowInfoPanel(false);
		StartCoroutine(HideFirst());
	}
	
	IEnumerator HideFirst() {
		yield return new WaitForSeconds(0.8f);
		firstDeadCopy.gameObject.SetActive(false);
		InGameHUD.Instance().InGameButtonsActive(true);
		CameraFollow.Instance().isCustomZoom = true;
		Level_Manager.PauseGame(false);
		CameraFollow.Instance().cameraZoom.ON();
		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().selectObject.ON();	
	}
	
	public void ShowPanel(bool b) {
		if(b)
		{
			Game_Manager.Instance().GetComponent<CustomCursor>().EnableCursor();	
		}
		//for safe close from strat map, without this will cursor desable
		else if(!b && !Level_Manager.Instance().isStrategicMode)
		{
			Game_Manager.Instance().GetComponent<CustomCursor>().DisableCursor();	
		}
		
		// The backdrop is switched on for hides too, not only for shows.
		if(!backGround.active) {
			backGround.SetActive(true);
		}
		
		if(b) {
			animPanel["ShowPanel"].speed = 1;
			animPanel.Play();
		}
		else {
			// Reverse play needs the clip time set to its length first; starting at time 0 with
			// speed -1 would end at once.
			animPanel["ShowPanel"].speed = -1;
			animPanel["ShowPanel"].time = animPanel["ShowPanel"].length;
			animPanel.Play("ShowPanel");
		}
	}
	
	public void ShowInfoPanel(bool b) {
		if(b) {
			// Each show or hide cancels the opposite fade, so the backdrop fades from its current
			// alpha.
			if(!isInfoPanel) {
				canFadeIn = true;
				canFadeOut = false;
				isInfoPanel = true;
			
				infoPanel["InfoPanelShow"].speed = 1;
				infoPanel.Play();
			}
		}
		else {
			if(isInfoPanel) {
				canFadeOut = true;
				canFadeIn = false;
				isInfoPanel = false;
			
				infoPanel["InfoPanelShow"].speed = -1;
				infoPanel["InfoPanelShow"].time = infoPanel["InfoPanelShow"].length;
				infoPanel.Play("InfoPanelShow");
			}
		}
		
	}
	
	void Update() {
		if(canFadeIn) {
			// At 1.5 alpha per second, fading from 0 reaches 0.7 in about 0.47 s; the last frame
			// may overshoot 0.7 slightly, since the value is not clamped here.
			fade.alpha += 1.5f *  Time.deltaTime;
			
			if(fade.alpha >= 0.7f) {
				canFadeIn = false;
			}
		}
		
		// A show or hide ends the other fade, so the backdrop fades from where it is.
		if(canFadeOut) {
			fade.alpha -= 1.5f *  Time.deltaTime;
			
			// Fade-out clamps at 0, so a later fade-in starts from exactly zero.
			if(fade.alpha <= 0) {
				fade.alpha = 0;
				canFadeOut = false;
			}
		}
	}
	
	/// <summary>
	/// Hides the backdrop and pause menu while tutorials run; HideTutorials restores them and
	/// re-enables colButton1 to colButton3.
	/// </summary>
	public void ShowTutorials() {
		backGround.SetActive(false);
		allTutorialsPanel.SetActive(true);
		pauseMenu.gameObject.SetActive(false);
		allTutorialsPanel.GetComponent<Tutorials>().ShowTut();
	}
	
	public void HideTutorials() {
		backGround.SetActive(true);
		allTutorialsPanel.SetActive(false);
		pauseMenu.gameObject.SetActive(true);
		
		pauseMenu.colButton1.enabled = true;
		pauseMenu.colButton2.enabled = true;
		pauseMenu.colButton3.enabled = true;
	}
	
	public void SkipTest() {
		// Advances only when Game_Manager.SkipLevel returns true.
		if(Game_Manager.SkipLevel()) {
			InGameHUD.Instance().NextLevel(); }
		else {
		}
	}
	
	void TurnOffPanels() {
		// With the pause menu open, the shop opens over it through ShopInGameShow02, and its exit
		// is pointed at TurnOnPanels; the backdrop is hidden either way.
		if(InGameHUD.Instance().isPauseMenuOpen) {
			ShopInGameShow02();
			pauseMenu.gameObject.SetActive(false);
			
			shopButtonExitMessage.functionName = "TurnOnPanels";
			
		}
		backGround.SetActive(false);
	}
	
	void TurnOnPanels() {
		// Undoes TurnOffPanels and points the exit back at ShopInGameHide for shops opened from
		// gameplay.
		if(InGameHUD.Instance().isPauseMenuOpen) {
			shopInGame.SetActive(false);
			pauseMenu.gameObject.SetActive(true);
			
			shopButtonExitMessage.functionName = "ShopInGameHide";
			
		}
		backGround.SetActive(true);
	}
		
}
