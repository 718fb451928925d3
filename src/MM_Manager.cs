/*
 * Drives the title screen and the level-select screens of the main menu. It spawns the
 * Game_Manager for a profile, sends Escape and the Fire2 button to whichever panel is open, and
 * shows one of five world pages of level buttons. Panels are shown and hidden mostly by moving
 * transforms far off-screen, or by playing Animation clips forwards and backwards. A set of public
 * is-flags records which panel is open, so Update can pick a single back action. Coroutines add
 * short delays before buttons and flags return, which keeps one key press from triggering two
 * menus, and InfoPanel refreshes the counters from Game_Manager's static getters.
 */
using UnityEngine;
using System;
using System.Collections;
using SmoothMoves;


/// <summary>
/// Scene singleton: Awake claims the static instance, and OnDisable and OnDestroy clear it.
/// Instance() therefore falls back to a scene search whenever that static reference is null.
/// </summary>
public class MM_Manager : MonoBehaviour
{
	public Animation gameLogo;							// game logo
	
	public Animation faceBookButton;					// facebook buttons group
	public Animation twitterButton;						// twitter buttons group
	public Animation menuStarsShow;						// show all stars
	public Animation profileButton;
	public Animation restartMenu;
	public Animation darkModeMenu;
	
	public Transform buttonPlay;						// buttons
	
	public GameObject PlayMenu;
	public GameObject SettingsMenu;
	public GameObject QuitMenu;
	public GameObject ControlsMenu;
	public GameObject CreditsMenu;
	public GameObject ProfilesMenu;
	public GameObject CreditsButton;
	public GameObject SettingsButton;
	public GameObject ProfilesButton;

	public GameObject LevelSelectMenu;					// play here to enter the selec
	public GameObject Word01;							// 15 level selection 01
	public GameObject Word02;							// 15 level selection 02
	public GameObject Word03;							// 15 level selection 03
	public GameObject Word04;							// 15 level selection 04
	public GameObject Word05;							// 15 level selection 05
	
	public GameObject Shop;								// shop level selection
	
	public GameObject FBButton;							// facebook button
	
	public GameObject inputCollider;					// input blocker
	public SmoothMoves.BoneAnimation animBackground;	// background animations
	public SmoothMoves.BoneAnimation lightOnPlay;		// light under the play button
	
	public UIButtonMessage backButton;					// back button
	
	public MM_Shop mm_shop;								// CS for shop menu
	public MM_LevelSelect mm_levelSelect;				// CS for level selection menu

	public ButtonMusicSFXMenu buttonMusicMenu01;		// CS for music menu
	public ButtonMusicSFXMenu buttonMusicMenu02;		// CS for music menu
	public MusicOnOff checkBoxMusic01;					// CS for checkbox
	public MusicOnOff checkBoxMusic02;					// CS for checkbox
	
	/// <summary>
	/// restartInfinity is turned on by InfoPanel when restarts are unlimited. ShowWhatWorld and
	/// AwakeMM_Manager hide it until the next InfoPanel call.
	/// </summary>
	public GameObject restartInfinity, backButtonProfiles, deleteProfile01, deleteProfile02,
	deleteProfile03, deleteMenu, selectProfile, world02lock, world03lock, world04lock;
	
	public UIButtonMessage world02mes, world03mes, world04mes;
	
	public HUD_Restarts hudRestart;

	public NightmareMode nightMare;
	
	public UILabel playerSkulls, restarts, playerStars, profile01Stars, profile02Stars, profile03Stars,
	freeZombiesLabel, freeSecondChanceLabel, freeEliminatorLabel;
	
	public UISprite profilePanel01, profilePanel02, profilePanel03;
	
	public MenuMusic menuMusic;
	
	public GameObject spriteLogo;
	
	/// <summary>
	/// Cached in Start from spriteLogo and uiPanelCredits. ShowCreditsMenu and BackFromCredits
	/// reset and reconfigure them before each play.
	/// </summary>
	private TweenPosition creditsTweenPosition;
	private TweenAlpha logoTweenAlpha;
	/// <summary>
	/// True from ShowCreditsMenu until the first BackFromCredits call, so the logo fade-in and the
	/// clearing of the tween callback run once per credits visit.
	/// </summary>
	private bool creditsBack;
	
	public GameObject uiPanelClippedView;
	public UIPanel uiPanelCredits;

	public GameObject trialLabel;
	public UIButton trialButton;
	
	public CameraFade cameraFade;
	
	// create backup of GameManager
	public Game_Manager gameManagerBackup;

	/// <summary>
	/// Backing field for Instance(). Awake sets it; OnDisable and OnDestroy set it back to null.
	/// </summary>
	private static MM_Manager instance;
	
	public UILabel gameVersion;
	
	public MM_FacebookManager mm_fbManager;

	/// <summary>
	/// Returns the cached manager, or searches the scene with FindObjectOfType when the cache is
	/// null. The result is null when no MM_Manager exists in the scene.
	/// </summary>
	public static MM_Manager Instance()
	{
		if (instance != null)
			return instance;

		instance = FindObjectOfType(typeof(MM_Manager)) as MM_Manager;
		
		return instance;
	}
	
	/// <summary>
	/// Menu-state flags that Update reads to choose which back action an Escape or Fire2 press
	/// performs. They are public so other scripts can read them, but hidden from the Inspector.
	/// </summary>
	[HideInInspector]public bool isPlayMenu;
	[HideInInspector]public bool isWorldSelectMenu;
	[HideInInspector]public bool isLevelSelectMenu;
	[HideInInspector]public bool isSettingMenu;
	[HideInInspector]public bool isCreditsMenu;
	[HideInInspector]public bool isRestart;
	[HideInInspector]public bool isDarkWorld;
	[HideInInspector]public bool isQuit;

	private int profileToDelete;
	private float backPos;
	
	/// <summary>
	/// Arrow buttons for paging between worlds, one pair for pointer input and one for the gamepad.
	/// The ShowWordNN methods set their visibility for their own page.
	/// </summary>
	public GameObject nextWorld;
	public GameObject prevWorld;
	public GameObject nextWorldXbox;
	public GameObject prevWorldXbox;
	
	public GameObject buttonShop2;
	public GameObject buttonShop3;
	
	/// <summary>
	/// Full-screen sprite that dims the screen behind the restart and dark-mode panels. Its
	/// collider is enabled while one of those panels is open.
	/// </summary>
	public UISprite _fade;
	/// <summary>
	/// While showFade is set, Update raises the fade alpha by 2 per second until it reaches 0.7,
	/// about 0.35 seconds from zero. showFadeOut lowers it at the same rate until it reaches 0.
	/// </summary>
	public bool showFade;
	public bool showFadeOut;
	
	public Collider restartMenuCol;
	
	public ParticleSystem addSkullParti;
	public ParticleSystem addEnergyParti;
	public ParticleSystem specialPartiAddSkull;
	
	private bool isConnectedToInternet;
	/// <summary>
	/// Guard for HideRestartMenu: it stays false while a hide sequence runs, so a second call
	/// during that roughly one-second sequence does nothing.
	/// </summary>
	private bool canRestartUp = true;
	private string[] s = new string[] { "OK" };

	/// <summary>
	/// Awake runs before any Start in the loaded scene, so the instance is registered before other
	/// scripts can call Instance(). It also hides the restart HUD and the profile UI, and turns on
	/// the full-screen input blocker that DelayInput later removes.
	/// </summary>
	void Awake()
	{
		instance = this;
		
		hudRestart.gameObject.SetActive(false);
		
		ProfilesMenu.SetActive(false);
		ProfilesButton.SetActive(false);
		
		inputCollider.SetActive(true);
		StartCoroutine(DelayInput());
	}
	
	/// <summary>
	/// Keeps inputCollider active for about 0.65 seconds (0.05 + 0.2 + 0.4). After the first 0.05
	/// seconds, if a Game_Manager exists and LevelLastNum() is non-zero, ShowGridPosition(false)
	/// moves the grid to that last level's world. The cursor is enabled before input is released.
	/// </summary>
	private IEnumerator DelayInput()
	{
		yield return new WaitForSeconds(0.05F);
		
		if (Game_Manager.Instance() != null && Game_Manager.LevelLastNum() != 0)
		{
			ShowGridPosition(false);
		}
		
		yield return new WaitForSeconds(0.2F);
		Game_Manager.Instance().GetComponent<CustomCursor>().EnableCursor();
		yield return new WaitForSeconds(0.4F);
		inputCollider.SetActive(false);
	}
	
	/// <summary>
	/// Caches the two tweens the credits screen needs, so ShowCreditsMenu relies on Start having
	/// run. The version label shows "1." followed by Version.valueShort.
	/// </summary>
	void Start()
	{
		logoTweenAlpha = spriteLogo.GetComponent<TweenAlpha>();
		creditsTweenPosition = uiPanelCredits.GetComponent<TweenPosition>();
		
		gameVersion.text = "1." + Version.valueShort;
	}

	// Prevent memory leaks
	void OnDisable()
	{
		// If a Game_Manager still exists, its custom cursor is disabled. The static reference is
		// then cleared so the next Instance() call searches again.
		if(Game_Manager.Instance())
			Game_Manager.Instance().GetComponent<CustomCursor>().DisableCursor();
		
		instance = null;
	}
	
	/// <summary>
	/// Sets up the title screen. Without a Game_Manager it plays the background and title
	/// animations and spawns a manager for the last profile; otherwise it fades the camera in and
	/// reopens the world page that Game_Manager.GetBackToMenu() names. Each profile's star label is
	/// read straight from its own PlayerPrefs key.
	/// </summary>
	public void StartMenu()
	{
		deleteMenu.SetActive(false);
		
		profile01Stars.text = PlayerPrefs.GetInt("allPlayerStarsone").ToString(); 
		profile02Stars.text = PlayerPrefs.GetInt("allPlayerStarstwo").ToString(); 
		profile03Stars.text = PlayerPrefs.GetInt("allPlayerStarsthree").ToString(); 
		
		#region Handle Spawning gameManagers @ start
		// if no GameManager exists, start backup
		if(Game_Manager.Instance() == null)
		{
			// fade in background
			animBackground.Play("Simple_to_Idle");
			animBackground.PlayQueued("Idle");
			
			// fade in stuff
			ShowLight();
			ShowGameLogo();
			ShowFaceBookAndTwitter();
			BackButtonDestination(string.Empty, false);
			
			// start profile maddness: the profile chosen last (SetCurProfile), profile 1 the first time
			int lastProfile = Game_Manager.GetLastProfile();
			if (lastProfile == 2) SpawnGameManagerProfile2();
			else if (lastProfile == 3) SpawnGameManagerProfile3();
			else SpawnGameManagerProfile1();
		}
		else
		{
			// start camera fade in effect
			cameraFade.enabled = true;
			CameraFade.StartAlphaFade(Color.black, true, 1);
			
			// get back to the last menu
			ShowWhatWorld(Game_Manager.GetBackToMenu());
		}
		#endregion

        if (PlayerPrefs.GetInt("IsAskClicked") == 0 && PlayerPrefs.GetInt("isMMClickedReview") == 0)
        {
        }

        // The dark-mode prompt appears only while the isDarkModeUnlocked preference is 0 and
        // Level_0115 is unlocked. HideDarkModeMenu writes 1 to that key, so later visits skip the
        // prompt.
        if ((PlayerPrefs.GetInt("isDarkModeUnlocked", 0) == 0) && Game_Manager.GetLevelUnlocked("Level_0115"))
		{
			StartCoroutine(ShowDarkModeMenu());
		}
	}

    /// <summary>
    /// Alert-button callback. "OK!" stores IsAskClicked and "Cancel" stores isMMClickedReview, the
    /// two preferences StartMenu reads; any other text is only logged.
    /// </summary>
    void alertButtonClicked(string text)
    {
        //react to the buttons clicked
        if (text == "OK!")
        {
            PlayerPrefs.SetInt("IsAskClicked", 1);
        }
        if (text == "Cancel")
        {
            PlayerPrefs.SetInt("isMMClickedReview", 1);
        }

        Debug.Log("alert button clicked: " + text);
    }

	#region GET BACK TO starting menu
	/// <summary>
	/// Rebuilds the level-select view. It hides the title buttons, refreshes the sound buttons,
	/// stars and counters, re-initialises mm_levelSelect and puts LevelSelectMenu at the origin,
	/// then opens the page for world 1 to 5. Any other value leaves every world page where it was.
	/// </summary>
	void ShowWhatWorld(int world)
	{
		// show whath world the player unlocked last
		
		HideLight();
		restartInfinity.SetActive(false);
		
		UpdateSoundButtons();
		
		buttonPlay.gameObject.SetActive(false);
		CreditsButton.SetActive(false);
		SettingsButton.SetActive(false);
		
		ShowAllStars();

		backButton.gameObject.SetActive(true);
		// fade in background
		animBackground.PlayQueued("Idle_to_Simple");
		
		UpdateUnlockWorld();
		
		InfoPanel();
		
		mm_levelSelect.StartMM_Select();

		LevelSelectMenu.transform.localPosition = Vector3.zero;
		
		
		if(world == 1)
		{
			ShowWord01();
		}
		
		if(world == 2)
		{
			ShowWord02();
		}
		
		if(world == 3)
		{
			ShowWord03();
		}
		
		if(world == 4)
		{
			ShowWord04();
		}
		
		if(world == 5)
		{
			ShowWord05();
		}
	}
	#endregion
	
	#region profile stuff
	/// <summary>
	/// Switches to profile 1, and the order matters. The static Game_Manager reference is cleared
	/// and the old manager objects are destroyed before the backup prefab is instantiated. The
	/// profile name is set before SpawnProfile activates the manager and refreshes the menu, and
	/// the profile number is stored last. Profiles 2 and 3 follow the same steps.
	/// </summary>
	public void SpawnGameManagerProfile1()
	{
		ProfilePanel01Selected(true);
		ProfilePanel02Selected(false);
		ProfilePanel03Selected(false);
		
		
		// Destroy only takes effect at the end of the frame, so clearing the static field here
		// stops it referring to the object being destroyed.
		Game_Manager.instance = null;
		
		DestroyGameManagers();
		Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
		
		Game_Manager.SetProfileName(whatProfile.one);
		
		SpawnProfile();
		
		Game_Manager.SetCurProfile(1);
	}
	public void SpawnGameManagerProfile2()
	{
		ProfilePanel02Selected(true);
		ProfilePanel01Selected(false);
		ProfilePanel03Selected(false);
		
		Game_Manager.instance = null;
		
		DestroyGameManagers();
		Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
		
		Game_Manager.SetProfileName(whatProfile.two);
		
		SpawnProfile();
		
		Game_Manager.SetCurProfile(2);
	}
	public void SpawnGameManagerProfile3()
	{
		ProfilePanel03Selected(true);
		ProfilePanel02Selected(false);
		ProfilePanel01Selected(false);
		
		Game_Manager.instance = null;
		
		DestroyGameManagers();
		Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
		
		Game_Manager.SetProfileName(whatProfile.three);
		
		SpawnProfile();
		
		Game_Manager.SetCurProfile(3);
	}
	
	
	/// <summary>
	/// A selected panel uses the ProfileBtn_Selected sprite at width 589; an unselected one uses
	/// ProfileBtn_Normal at width 388. Height stays 78 either way. Each SpawnGameManagerProfile
	/// call selects one panel and clears the other two.
	/// </summary>
	void ProfilePanel01Selected(bool b)
	{
		if(b)
		{
			profilePanel01.spriteName = "ProfileBtn_Selected";
			profilePanel01.transform.localScale = new Vector3(589, 78);
		}
		else
		{
			profilePanel01.spriteName = "ProfileBtn_Normal";
			profilePanel01.transform.localScale = new Vector3(388, 78);
		}
	}
	void ProfilePanel02Selected(bool b)
	{
		if(b)
		{
			profilePanel02.spriteName = "ProfileBtn_Selected";
			profilePanel02.transform.localScale = new Vector3(589, 78);
		}
		else
		{
			profilePanel02.spriteName = "ProfileBtn_Normal";
			profilePanel02.transform.localScale = new Vector3(388, 78);
		}
	}
	void ProfilePanel03Selected(bool b)
	{
		if(b)
		{
			profilePanel03.spriteName = "ProfileBtn_Selected";
			profilePanel03.transform.localScale = new Vector3(589, 78);
		}
		else
		{
			profilePanel03.spriteName = "ProfileBtn_Normal";
			profilePanel03.transform.localScale = new Vector3(388, 78);
		}
	}
	
	public void DeleteProfile1()
	{
		// profileToDelete holds the profile (1-3) waiting for Yes. Any other value makes Yes do nothing.
		profileToDelete = 1; 
		ShowDeleteMenu();
	}
	public void DeleteProfile2()
	{
		profileToDelete = 2;
		ShowDeleteMenu();
	}
	public void DeleteProfile3()
	{
		profileToDelete = 3;
		ShowDeleteMenu();
	}
	
	/// <summary>
	/// Swaps the profile list for the confirmation prompt. Yes or No swaps them back.
	/// </summary>
	void ShowDeleteMenu()
	{
		deleteMenu.SetActive(true); 
		selectProfile.SetActive(false);
	}
	
	/// <summary>
	/// Deletes the profile held in profileToDelete and closes the prompt through No. It then
	/// reloads the three star labels and calls InfoPanel so the cleared values appear at once.
	/// </summary>
	public void Yes()
	{
		if(profileToDelete == 1)
		{
			Debug.Log("delete pro 1");
			Game_Manager.DeleteProfile(1);
		}
		
		if(profileToDelete == 2)
		{
			Debug.Log("delete pro 2");
			Game_Manager.DeleteProfile(2);
		}
		
		if(profileToDelete == 3)
		{
			Debug.Log("delete pro 3");
			Game_Manager.DeleteProfile(3);
		}
		
		// Closes the prompt and shows the cleared progress.
		No();
		profile01Stars.text = PlayerPrefs.GetInt("allPlayerStarsone").ToString();
		profile02Stars.text = PlayerPrefs.GetInt("allPlayerStarstwo").ToString();
		profile03Stars.text = PlayerPrefs.GetInt("allPlayerStarsthree").ToString();
		InfoPanel();
	}
	
	public void No()
	{
		deleteMenu.SetActive(false);
		selectProfile.SetActive(true);
	}
	
	/// <summary>
	/// The manager is activated first. AwakeMM_Manager then hides the title buttons, and
	/// StartMM_Manager refreshes the rest of the menu and brings the buttons back through
	/// DelayButtons.
	/// </summary>
	void SpawnProfile()
	{
		Game_Manager.ActivateGameManager();
		AwakeMM_Manager();
		StartMM_Manager();
	}
	
	/// <summary>
	/// Instantiate names its copies with a "(Clone)" suffix, so both the scene's own GameManager
	/// and a previously spawned copy are looked up by name. GameObject.Find only returns active
	/// objects.
	/// </summary>
	void DestroyGameManagers()
	{
		GameObject go = GameObject.Find("GameManager");
		
		if(go != null)
		{
			Destroy(go);
		}
		
		go = GameObject.Find("GameManager(Clone)");
		if(go != null)
		{
			Destroy(go);
		}
	}
	
	/// <summary>
	/// Hides the title buttons and shows the profile back button while a profile spawns.
	/// DelayButtons, started from StartMM_Manager, shows the buttons again.
	/// </summary>
	void AwakeMM_Manager()
	{
		backButtonProfiles.SetActive(true);
		SettingsButton.SetActive(false);
		CreditsButton.SetActive(false);
		
		buttonPlay.gameObject.SetActive(false);
		
		restartInfinity.SetActive(false);
	}
	
	void UpdateUnlockWorld()
	{
	}
	
	// The title's music/sound buttons and the settings' checkboxes show the one saved setting.
	void UpdateSoundButtons()
	{
		if (buttonMusicMenu01)
		{
			buttonMusicMenu01.StartButtonSound();
			buttonMusicMenu02.StartButtonSound();
		}

		if (checkBoxMusic01 && checkBoxMusic02)
		{
			checkBoxMusic01.StartButtonSound();
			checkBoxMusic02.StartButtonSound();
		}
	}
	
	/// <summary>
	/// Refreshes the menu after a profile spawn. isPlayMenu is set true right away, and
	/// DelayButtons sets it again when the buttons reappear 0.55 seconds later. Achievements update
	/// only when an AchievementManager exists.
	/// </summary>
	void StartMM_Manager()
	{
		UpdateUnlockWorld();
		
		UpdateSoundButtons();
		
		mm_levelSelect.StartMM_Select();
		
		StartCoroutine(DelayButtons());
		
		isPlayMenu = true;
		
		// update infopanel
		InfoPanel();
		
		// update acievements
		if(AchievementManager.Instance())
			AchievementManager.StarCollector();
	}
	#endregion
	
	#region	scroll trough all levels
	/// <summary>
	/// ShowGridPosition(true) runs first, so the grid sits on the world of the first locked level.
	/// LevelSelectMenu is then pushed 10000 units right to stay hidden while the logo reverses, and
	/// PlayPress brings it back through ShowWorldChoose.
	/// </summary>
	public void ButtonPlayPress()
	{
		// make sure hte last levelticon is with artwork
		ShowGridPosition(true);
		
		HideFaceBookAndTwitter();
		
		// fade out background
		animBackground.Play("Idle_to_Simple");
		HideLight();
		LevelSelectMenu.transform.localPosition = Vector3.right * 10000;
		StartCoroutine(PlayPress());
	}
	
	/// <summary>
	/// Code before the first yield runs at once inside StartCoroutine, so the logo and title
	/// buttons hide in the same frame. The world picker and isWorldSelectMenu follow 0.8 seconds
	/// later.
	/// </summary>
	private IEnumerator PlayPress()
	{
		HideGameLogo();
		buttonPlay.gameObject.SetActive(false);
		CreditsButton.SetActive(false);
		SettingsButton.SetActive(false);
		
		yield return new WaitForSeconds(0.8F);
		isPlayMenu = false;
		ShowAllStars();

		ShowWorldChoose();
		
		isWorldSelectMenu = true;
	}
	#endregion
	
	#region settings menu
	/// <summary>
	/// The settings panel is toggled with SetActive, while ControlsMenu and CreditsMenu are moved
	/// on and off screen instead.
	/// </summary>
	private void ShowSettingsMenu()
	{
		HideLight();
		buttonPlay.gameObject.SetActive(false);
		
		SettingsMenu.SetActive(true);
		UpdateSoundButtons();
		SettingsButton.SetActive(false);
		CreditsButton.SetActive(false);
		ProfilesButton.SetActive(false);
		
		isSettingMenu = true;
		isPlayMenu = false;
	}
	private void ShowControlsMenu()
	{
		HideLight();
		buttonPlay.gameObject.SetActive(false);
		
		// Places the controls panel at world x and y zero while keeping its depth.
		// BackFromSettings moves it 1000 units right again.
		ControlsMenu.transform.position = new Vector3(0,0,ControlsMenu.transform.position.z);
		SettingsButton.SetActive(false);
		CreditsButton.SetActive(false);
		ProfilesButton.SetActive(false);
		
		isSettingMenu = true;
		isPlayMenu = false;
	}
	/// <summary>
	/// Closes both the settings and the controls view, since both set isSettingMenu. isPlayMenu
	/// only returns after DelayPCKeyboardHack's 0.1 seconds, so the press that closed settings
	/// cannot also reach the quit block in Update.
	/// </summary>
	private void BackFromSettings()
	{
		ShowLight();
		SettingsMenu.SetActive(false);
		UpdateSoundButtons();
	    ControlsMenu.transform.position += Vector3.right * 1000;
		buttonPlay.gameObject.SetActive(true);
	    SettingsButton.SetActive(true);
		CreditsButton.SetActive(true);
		ProfilesButton.SetActive(true);
		
		isSettingMenu = false;
		
		StartCoroutine(DelayPCKeyboardHack());
	}
	#endregion
	
	#region Credits menu
	/// <summary>
	/// Starts the rolling credits. The logo fades from 1 to 0 over 3 seconds, and the credits panel
	/// scrolls in local y from -450 to 3200 over 50 seconds, keeping its x and z. When the scroll
	/// ends, the tween calls BackFromCredits by name.
	/// </summary>
	private void ShowCreditsMenu()
	{
		HideLight();
		buttonPlay.gameObject.SetActive(false);
		
	    CreditsMenu.transform.position = Vector3.zero; 
		CreditsButton.SetActive(false);
		SettingsButton.SetActive(false);
		ProfilesButton.SetActive(false);
		
		isCreditsMenu = true;
		isPlayMenu = false;
		
		creditsBack = true;
		
		logoTweenAlpha.Reset();
		logoTweenAlpha.from = 1F;
		logoTweenAlpha.to = 0F;
		logoTweenAlpha.duration = 3;
		logoTweenAlpha.Play(true);
		
		creditsTweenPosition.Reset();
		creditsTweenPosition.from = new Vector3(uiPanelCredits.transform.localPosition.x, -450, uiPanelCredits.transform.localPosition.z);
		creditsTweenPosition.to = new Vector3(uiPanelCredits.transform.localPosition.x, 3200, uiPanelCredits.transform.localPosition.z);
		creditsTweenPosition.duration = 50;
		creditsTweenPosition.callWhenFinished = "BackFromCredits";
		creditsTweenPosition.Play(true);
		
		// The trial button and label are pushed 1000 units right during the credits, and
		// BackFromCredits moves them 1000 units back. Each ShowCreditsMenu therefore pairs with
		// exactly one BackFromCredits.
		trialButton.transform.position += Vector3.right * 1000;
		trialLabel.transform.position += Vector3.right * 1000;
	}
	/// <summary>
	/// Reached either from Update on Escape or Fire2, or from the tween's finish callback. Clearing
	/// callWhenFinished stops a still-running scroll from calling this method again after an early
	/// exit. The logo fades back in over 1 second.
	/// </summary>
	private void BackFromCredits()
	{
		if(creditsBack)
		{
			creditsTweenPosition.callWhenFinished = string.Empty;
			
			logoTweenAlpha.Reset();
			logoTweenAlpha.from = 0F;
			logoTweenAlpha.to = 1F;
			logoTweenAlpha.duration = 1;
			logoTweenAlpha.Play(true);
			
			creditsBack = false;
		}
		
		trialButton.transform.position += Vector3.left * 1000;
		trialLabel.transform.position += Vector3.left * 1000;
		ShowLight();
		
	    CreditsMenu.transform.position += Vector3.right * 1000; 
		buttonPlay.gameObject.SetActive(true);
	    CreditsButton.SetActive(true);
		SettingsButton.SetActive(true);
		ProfilesButton.SetActive(true);
		
		isCreditsMenu = false;
		
		StartCoroutine(DelayPCKeyboardHack());
	}
	#endregion
	
	#region Quit menu
	/// <summary>
	/// Sets isPlayMenu 0.1 seconds after a panel closes, so the same key press is not read as a
	/// quit request.
	/// </summary>
	private IEnumerator DelayPCKeyboardHack()
	{
		yield return new WaitForSeconds(0.1F);
		isPlayMenu = true;
	}
	
	/// <summary>
	/// DelayQuitMenu only sets isQuit at the end of the frame. The Update block that closes the
	/// quit menu therefore does not see it during the press that opened it.
	/// </summary>
	private void ShowQuitMenu()
	{
	 	QuitMenu.SetActive(true);
		HideLight();
		buttonPlay.gameObject.SetActive(false);
		
		isPlayMenu = false;
		
		StartCoroutine(DelayQuitMenu());
	}
	
	/// <summary>
	/// Update's quit-opening block runs before its closing block, so re-enabling isPlayMenu here
	/// cannot reopen the menu in the same frame.
	/// </summary>
	private void HideQuitMenu()
	{
		QuitMenu.SetActive(false);
		
		ShowLight();
		buttonPlay.gameObject.SetActive(true);
		
		isQuit = false;
		isPlayMenu = true;
	}
	#endregion
	
	#region Profiles menu
	/// <summary>
	/// The profiles menu is both activated and moved to the origin. BackFromProfiles only moves it
	/// 1000 units right and leaves it active.
	/// </summary>
	private void ShowProfilesMenu()
	{
		HideLight();
		
		buttonPlay.gameObject.SetActive(false);
		
		ProfilesMenu.SetActive(true);
		ProfilesMenu.transform.position = Vector3.zero; 
		
		CreditsButton.SetActive(false);
		SettingsButton.SetActive(false);
		ProfilesButton.SetActive(false);
		
	}
	private void BackFromProfiles()
	{
		ShowLight();
		
	    ProfilesMenu.transform.position += Vector3.right * 1000; 
		
		buttonPlay.gameObject.SetActive(true);
		
	    CreditsButton.SetActive(true);
		SettingsButton.SetActive(true);		
		ProfilesButton.SetActive(true);
	}
	#endregion
	
	
	#region BUG FIX scroll with level number
	/// <summary>
	/// Finds the current page by which world panel sits at local x 0, since DisableWorld shifts all
	/// the others right, and steps to the next page. On world 5 it only updates the arrows.
	/// </summary>
	public void ShowNextWorld()
	{
		if(Word01.transform.localPosition.x == 0)
		{
			ShowWord02();
			prevWorld.SetActive(true);
			prevWorldXbox.SetActive(true);
			
			return;
		}
		if(Word02.transform.localPosition.x == 0)
		{
			ShowWord03();
			return;
		}
		if(Word03.transform.localPosition.x == 0)
		{
			prevWorld.SetActive(true);
			prevWorldXbox.SetActive(true);
			ShowWord04();
			return;
		}
		if(Word04.transform.localPosition.x == 0)
		{
			prevWorld.SetActive(true);
			prevWorldXbox.SetActive(true);
			ShowWord05();
			return;
		}
		if(Word05.transform.localPosition.x == 0)
		{
			nextWorld.SetActive(false);
			prevWorld.SetActive(true);
			nextWorldXbox.SetActive(false);
			prevWorldXbox.SetActive(true);
			return;
		}
	}
	
	/// <summary>
	/// Mirror of ShowNextWorld. When world 1 is showing, no branch matches and nothing changes.
	/// </summary>
	public void ShowPrevWorld()
	{
		if(Word02.transform.localPosition.x == 0)
		{
			prevWorld.SetActive(false);
			nextWorld.SetActive(true);
			nextWorldXbox.SetActive(true);
			prevWorldXbox.SetActive(false);
			ShowWord01();
			return;
		}
		if(Word03.transform.localPosition.x == 0)
		{
			ShowWord02();
			return;
		}
		if(Word04.transform.localPosition.x == 0)
		{
			ShowWord03();
			return;
		}
		if(Word05.transform.localPosition.x == 0)
		{
			nextWorld.SetActive(true);
			nextWorldXbox.SetActive(true);
			ShowWord04();
			return;
		}
	}
	#endregion
	
	/// <summary>
	/// Resets to the world picker: clears the world pages and opens world 1, then
	/// ShowGridPosition(true) jumps to the world holding the first locked level. The back button
	/// targets BackToTitle, and the shop buttons appear only when the shop is enabled.
	/// </summary>
	private void ShowWorldChoose()
	{
		BackButtonDestination("BackToTitle", true);
		
		animBackground.PlayQueued("Simple");
		
		HideAllWords();
		// ShowWhatWorld sets this position back to zero right after.
		LevelSelectMenu.transform.localPosition = Vector3.one;
		
		ShowWhatWorld(1);
		
		//update grid
		ShowGridPosition(true);

		//Show buttons if enabled
		if (Game_Manager.IsShopEnabled())
		{
			buttonShop2.SetActive(true);
			buttonShop3.SetActive(true);
		}
	}
	
	
	#region Shop improvements
	/// <summary>
	/// Both shop entry points share EnterShop and report a different entry call to Game_Manager.
	/// The shop-enabled check makes them do nothing when the shop is off.
	/// </summary>
	public void ShowShop()
	{
		// call Flurry metrics:
		if(Game_Manager.IsShopEnabled())
		{
			Game_Manager.Instance().flurryShopEnter();

			EnterShop();
		}
	}
	
	public void ShowShopFromSkulls()
	{
		// call Flurry metrics:
		if(Game_Manager.IsShopEnabled())
		{
			Game_Manager.Instance().flurryShopEnterFromSkull();

			EnterShop();
		}
	}
	
	/// <summary>
	/// Opens the shop over the level select. The back button points at ShowWorldChoose, and
	/// isLevelSelectMenu makes Escape in Update return to the world picker too.
	/// </summary>
	private void EnterShop()
	{
		//scroll shop:
		backPos = 517.0F;
		
		Shop.SetActive(true);
		mm_shop.ShowSkullsBookmark();
		
		// back button show shop
		BackButtonDestination("ShowWorldChoose");

		Shop.animation.Play();
		
		// fix for the pisting shop buttons:
		buttonShop2.SetActive(false);
		buttonShop3.SetActive(false);
		
		isLevelSelectMenu = true;
	}
	#endregion
	
	#region	press Lastlevel Button method
	/// <summary>
	/// Selects a level button and opens its world. With start false, the index is LevelLastNum()
	/// minus 1, clamped to 0. With start true, it is the first locked entry of allWorlds, or 0 when
	/// every entry is unlocked; a first locked entry at index 31, for example, opens world 3.
	/// </summary>
	public void ShowGridPosition(bool start)
	{
		mm_levelSelect.UnselectButtons02();
		int i = 0;
		
		if(!start)
		{
			i = Game_Manager.LevelLastNum() - 1;
			
			// make sure it doesnt go under 0
			if(i < 0)
			{ i = 0; }
		}
		else
		{
			for(int j = 0; j < mm_levelSelect.allWorlds.Count; j++)
			{
				if(!mm_levelSelect.allWorlds[j].isUnlocked)
				{
					i = j;
					break;
				}
			}
		}
		
		// Fifteen levels per world. Index 0-14 is world 1, 15-29 world 2, 30-44 world 3 and 45-59
		// world 4, 60-69 world 5. For example, LevelLastNum 17 gives i = 16, which is world 2.
		if(i <= 14)
		{
			ShowWhatWorld(1);
		}
		
		if(i > 14 && i <= 29)
		{
			ShowWhatWorld(2);
		}
		
		if(i > 29 && i <= 44)
		{
			ShowWhatWorld(3);
		}
		
		if(i > 44 && i <= 59)
		{
			ShowWhatWorld(4);
		}
		
		if(i > 59)
		{
			ShowWhatWorld(5);
		}
		
		// After ShowWhatWorld has run its own selection, the buttons are cleared again. The chosen
		// button then becomes NGUI's selected object, its level name goes to the level info panel,
		// and its UIButtonKeys.OnEnable is invoked directly.
		Instance().mm_levelSelect.UnselectButtons();
		Instance().mm_levelSelect.UnselectButtons02();
		
		UICamera.selectedObject = mm_levelSelect.allWorlds[i].gameObject;	
		mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[i].levelName);
		mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>().OnEnable();
			
		StartCoroutine(DelaySelectLastLevel(i));
	}
	
	/// <summary>
	/// The sprite swap happens before the first yield, so it takes effect as soon as StartCoroutine
	/// is called; the 0.9-second wait comes after it.
	/// </summary>
	private IEnumerator DelaySelectLastLevel(int levelIndex)
	{
		mm_levelSelect.allWorlds[levelIndex].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
		
		yield return new WaitForSeconds(0.9F);
	}
	#endregion
	
	#region all world select methods
	/// <summary>
	/// Adds 10000 to every world page's local x. Callers then set the wanted page back to zero,
	/// which is how ShowNextWorld and ShowPrevWorld tell the current page.
	/// </summary>
	private void DisableWorld()
	{
		Word01.transform.localPosition += Vector3.right * 10000;
		Word02.transform.localPosition += Vector3.right * 10000;
		Word03.transform.localPosition += Vector3.right * 10000;
		Word04.transform.localPosition += Vector3.right * 10000;
		Word05.transform.localPosition += Vector3.right * 10000;
	}
	
	/// <summary>
	/// Opens world 1 (allWorlds 0 to 14). A button already marked startsSelected keeps the
	/// selection. Otherwise the first matching level is selected, and if none matches, level 0 is
	/// selected when it is unlocked. Unlike worlds 2 to 5, this page sets isWorldSelectMenu and
	/// points the back button at BackToTitle.
	/// </summary>
	public void ShowWord01()
	{
		mm_levelSelect.diffContainer.SetActive(true);
		nextWorld.SetActive(true);
		nextWorldXbox.SetActive(true);
		prevWorld.SetActive(false);
		prevWorldXbox.SetActive(false);
		BackButtonDestination("BackToTitle");
		
		DisableWorld();
		Word01.transform.localPosition = Vector3.zero;
		
		isWorldSelectMenu = true;
		isLevelSelectMenu = false;
		
		
		// Debug: Jump last level unlocked / currenlty selected
		bool hasSelection = false;
		bool levelPicked = false;
		
		mm_levelSelect.UnselectButtons();
		mm_levelSelect.UnselectButtons02();
		
		for(int i = 0; i < 15; i++)
		{
			UIButtonKeys uiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();

			if(uiButtonKeys.startsSelected)
			{
				hasSelection = true;
			}
		}
		
		if(!hasSelection)
		{
			for(int i = 0; i < 15; i++)
			{
                LevelButton_Level_World lvlWorld = mm_levelSelect.allWorlds[i];
                UIButtonKeys levelUiButtonKeys = lvlWorld.GetComponent<UIButtonKeys>();
                UISprite sprite = lvlWorld.GetComponentInChildren<UISprite>();

                // C# evaluates && before ||, so a level matches when it is locked and shows the
                // normal sprite, or when it shows the nightmare sprite whatever its lock state.
                if (!lvlWorld.isUnlocked && sprite.spriteName == "LevelSelect_Btn_Normal" || sprite.spriteName == "LevelSelect_Btn_Nightmare")
				{
					hasSelection = true;
					
					UICamera.selectedObject = lvlWorld.gameObject;
					mm_levelSelect.selectedLevelInfo.LevelToPlay(lvlWorld.levelName);
					levelUiButtonKeys.OnEnable();

					sprite.spriteName = "LevelSelect_Btn_Selected";

					levelPicked = true;
					
					break;
				}
			}

            // Fallback for when the loop picked nothing. If the first level is locked too, no
            // button is selected.
            if (!levelPicked && mm_levelSelect.allWorlds[0].isUnlocked)
			{
				UICamera.selectedObject = mm_levelSelect.allWorlds[0].gameObject;
				mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[0].levelName);
				
				mm_levelSelect.allWorlds[0].GetComponent<UIButtonKeys>().OnEnable();
				mm_levelSelect.allWorlds[0].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
			}
		}
	}
	
	/// <summary>
	/// Same flow as ShowWord01 for allWorlds 15 to 29, with index 15 as the fallback. The back
	/// button returns to ShowWorldChoose, and isLevelSelectMenu lets Escape do the same.
	/// </summary>
	public void ShowWord02()
	{
		mm_levelSelect.diffContainer.SetActive(true);
		backPos = -482.643F;
		nextWorld.SetActive(true);
		nextWorldXbox.SetActive(true);
		prevWorld.SetActive(true);
		prevWorldXbox.SetActive(true);
		
		BackButtonDestination("ShowWorldChoose");
		
		DisableWorld();
		Word02.transform.localPosition = Vector3.zero;
		
		isLevelSelectMenu = true;
		
		
		// Debug: Jump last level unlocked / currenlty selected
		bool hasSelection = false;
		bool levelPicked = false;
		
		mm_levelSelect.UnselectButtons();
		mm_levelSelect.UnselectButtons02();
		
		for(int i = 15; i < 30; i++)
		{
			UIButtonKeys uiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();
			
            if (uiButtonKeys.startsSelected)
			{
				hasSelection = true;
			}
		}
		
		if(!hasSelection)
		{
			for(int i = 15; i < 30; i++)
			{
				UIButtonKeys levelUiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();
                UISprite sprite = mm_levelSelect.allWorlds[i].GetComponentInChildren<UISprite>();

                if (!mm_levelSelect.allWorlds[i].isUnlocked && sprite.spriteName == "LevelSelect_Btn_Normal" || sprite.spriteName == "LevelSelect_Btn_Nightmare")
				{
					hasSelection = true;
					
					UICamera.selectedObject = mm_levelSelect.allWorlds[i].gameObject;
					mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[i].levelName);                    
                    levelUiButtonKeys.OnEnable();
                    sprite.spriteName = "LevelSelect_Btn_Selected";

                    levelPicked = true;
                    
                    break;
                }
            }
            
            if (!levelPicked && mm_levelSelect.allWorlds[15].isUnlocked)
            {
                UICamera.selectedObject = mm_levelSelect.allWorlds[15].gameObject;
				mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[15].levelName);
				
				mm_levelSelect.allWorlds[15].GetComponent<UIButtonKeys>().OnEnable();
				mm_levelSelect.allWorlds[15].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
			}
		}
	}
	
	/// <summary>
	/// Same search over indices 30 to 44, with 30 as the fallback. Worlds 3 to 5 skip the
	/// startsSelected scan that worlds 1 and 2 run.
	/// </summary>
	public void ShowWord03()
	{
		mm_levelSelect.diffContainer.SetActive(true);
		backPos = -982.643F;
		
		BackButtonDestination("ShowWorldChoose");
		
		nextWorld.SetActive(true);
		nextWorldXbox.SetActive(true);
		prevWorld.SetActive(true);
		prevWorldXbox.SetActive(true);
		
		DisableWorld();
		Word03.transform.localPosition = Vector3.zero;
		
		isLevelSelectMenu = true;
		
		// Debug: Jump last level unlocked / currenlty selected
		bool hasSelection = false;
		bool levelPicked = false;
		
		mm_levelSelect.UnselectButtons();
		mm_levelSelect.UnselectButtons02();
		
		// hasSelection is always false at this point, so the search always runs for this world.
		if(!hasSelection)
		{
			for(int i = 30; i < 45; i++)
			{
				UIButtonKeys levelUiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();
                UISprite sprite = mm_levelSelect.allWorlds[i].GetComponentInChildren<UISprite>();

                if (!mm_levelSelect.allWorlds[i].isUnlocked && sprite.spriteName == "LevelSelect_Btn_Normal" || sprite.spriteName == "LevelSelect_Btn_Nightmare")
				{
					hasSelection = true;
					
					UICamera.selectedObject = mm_levelSelect.allWorlds[i].gameObject;
					mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[i].levelName);                    
                    levelUiButtonKeys.OnEnable();
                    
                    sprite.spriteName = "LevelSelect_Btn_Selected";

					levelPicked = true;

                    break;
                }
            }
            
            if (!levelPicked && mm_levelSelect.allWorlds[30].isUnlocked)
            {
                UICamera.selectedObject = mm_levelSelect.allWorlds[30].gameObject;			
                mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[30].levelName);
                
                mm_levelSelect.allWorlds[30].GetComponent<UIButtonKeys>().OnEnable();
                mm_levelSelect.allWorlds[30].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
            }
        }
    }
	
	/// <summary>
	/// Same search over indices 45 to 59, with 45 as the fallback.
	/// </summary>
	public void ShowWord04()
	{
		backPos = -1483.845F;
		BackButtonDestination("ShowWorldChoose");
		// The difficulty container is shown on worlds 1 to 4 and hidden on world 5.
		mm_levelSelect.diffContainer.SetActive(true);
		DisableWorld();
		Word04.transform.localPosition = Vector3.zero;
		
		isLevelSelectMenu = true;
		prevWorld.SetActive(true);
		prevWorldXbox.SetActive(true);
		nextWorld.SetActive(true);
		nextWorldXbox.SetActive(true);
		
		// Debug: Jump last level unlocked / currenlty selected
		bool hasSelection = false;
		bool levelPicked = false;
		
		mm_levelSelect.UnselectButtons();
		mm_levelSelect.UnselectButtons02();
		
		if(!hasSelection)
		{
			for(int i = 45; i < 60; i++)
			{
				UIButtonKeys levelUiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();
                UISprite sprite = mm_levelSelect.allWorlds[i].GetComponentInChildren<UISprite>();

                if (!mm_levelSelect.allWorlds[i].isUnlocked && sprite.spriteName == "LevelSelect_Btn_Normal" || sprite.spriteName == "LevelSelect_Btn_Nightmare")
				{
					hasSelection = true;
					
					UICamera.selectedObject = mm_levelSelect.allWorlds[i].gameObject;
					mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[i].levelName);					
                    levelUiButtonKeys.OnEnable();

                    sprite.spriteName = "LevelSelect_Btn_Selected";

					levelPicked = true;

                    break;
                }
            }
            
            if (!levelPicked && mm_levelSelect.allWorlds[45].isUnlocked)
            {
                UICamera.selectedObject = mm_levelSelect.allWorlds[45].gameObject;			
                mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[45].levelName);
                
                mm_levelSelect.allWorlds[45].GetComponent<UIButtonKeys>().OnEnable();
                mm_levelSelect.allWorlds[45].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
            }
        }
    }
	
	/// <summary>
	/// World 5 holds ten levels, indices 60 to 69, with 60 as the fallback. It hides the difficulty
	/// container and the next arrows.
	/// </summary>
	public void ShowWord05()
	{
		mm_levelSelect.diffContainer.SetActive(false);
		backPos = -1992.0F;
		BackButtonDestination("ShowWorldChoose");
		
		nextWorld.SetActive(false);
		prevWorld.SetActive(true);
		nextWorldXbox.SetActive(false);
		
		DisableWorld();
		Word05.transform.localPosition = Vector3.zero;
		
		isLevelSelectMenu = true;
		
		// Debug: Jump last level unlocked / currenlty selected
		bool hasSelection = false;
		bool levelPicked = false;
		
		mm_levelSelect.UnselectButtons();
		mm_levelSelect.UnselectButtons02();
		
		if(!hasSelection)
		{
			for(int i = 60; i < 70; i++)
			{
				UIButtonKeys levelUiButtonKeys = mm_levelSelect.allWorlds[i].GetComponent<UIButtonKeys>();
                UISprite sprite = mm_levelSelect.allWorlds[i].GetComponentInChildren<UISprite>();

                if (!mm_levelSelect.allWorlds[i].isUnlocked && sprite.spriteName == "LevelSelect_Btn_Normal" || sprite.spriteName == "LevelSelect_Btn_Nightmare")
				{
					hasSelection = true;
					
					UICamera.selectedObject = mm_levelSelect.allWorlds[i].gameObject;
					mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[i].levelName);					
                    levelUiButtonKeys.OnEnable();

                    sprite.spriteName = "LevelSelect_Btn_Selected";

					levelPicked = true;

                    break;
                }
            }
            
            if (!levelPicked && mm_levelSelect.allWorlds[60].isUnlocked)
            {
                UICamera.selectedObject = mm_levelSelect.allWorlds[60].gameObject;			
                mm_levelSelect.selectedLevelInfo.LevelToPlay(mm_levelSelect.allWorlds[60].levelName);
                
                mm_levelSelect.allWorlds[60].GetComponent<UIButtonKeys>().OnEnable();
                mm_levelSelect.allWorlds[60].GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
            }
        }
    }
	#endregion
	
	#region RESTART MENU
	/// <summary>
	/// Opens the restart panel. isRestart blocks the other Escape handlers, the fade collider and
	/// alpha come up, and the panel animation plays forward. After 0.5 seconds the HUD's own
	/// restart menu is shown; the shop buttons stay hidden while it is open.
	/// </summary>
	private IEnumerator ShowRestartMenu()
	{
		// fix for the pisting shop buttons:
		buttonShop2.SetActive(false);
		buttonShop3.SetActive(false);

        isRestart = true;
		
		hudRestart.gameObject.SetActive(true);
		
		_fade.GetComponent<Collider>().enabled = true;
		showFade = true;
		
		PlayRestartMenu(true);
		
		yield return new WaitForSeconds(0.5f);
		hudRestart.ShowRestartMenu(true, true);
		
		
	}
	
	/// <summary>
	/// Closing takes about one second. The HUD menu is hidden and its first button's collider
	/// disabled; after 0.5 seconds the fade goes out and the panel animation reverses. After
	/// another 0.5 seconds isRestart and canRestartUp are cleared and the shop buttons return if
	/// the shop is enabled. Callers start it with StartCoroutine.
	/// </summary>
	public IEnumerator HideRestartMenu()
	{
		if(canRestartUp)
		{
			canRestartUp = false;
			hudRestart.ShowRestartMenu(true, false);
			hudRestart.colButton1.enabled = false;
			
			yield return new WaitForSeconds(0.5f);
			showFadeOut = true;
			_fade.GetComponent<Collider>().enabled = false;
			
			PlayRestartMenu(false);
			
			yield return new WaitForSeconds(0.5f);
			isRestart = false;
			canRestartUp = true;
			
			// fix for the pisting shop buttons:
			if (Game_Manager.IsShopEnabled())
			{
				buttonShop2.SetActive(true);
				buttonShop3.SetActive(true);
			}
		}
	}
	#endregion
	
	#region dark mode menu
	/// <summary>
	/// Waits 0.5 seconds before opening. Setting isDarkWorld then routes Escape to
	/// HideDarkModeMenu.
	/// </summary>
	private IEnumerator ShowDarkModeMenu()
	{
		yield return new WaitForSeconds(0.5f);
		// Opens the prompt behind the fade, as ShowRestartMenu opens its panel.
		isDarkWorld = true;
		nightMare.gameObject.SetActive(true);
		_fade.GetComponent<Collider>().enabled = true;
		showFade = true;
		PlayDarkModeMenu(true);
	}
	
	/// <summary>
	/// Hides the prompt and fades out after 0.5 seconds. It records isDarkModeUnlocked as 1, so
	/// StartMenu does not show the prompt again, then reverses the panel animation.
	/// </summary>
	public IEnumerator HideDarkModeMenu()
	{
		nightMare.HideNightmareMenu(true, false);
		nightMare.colButton1.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		showFadeOut = true;
		_fade.GetComponent<Collider>().enabled = false;
		isDarkWorld = false;
		
		// fix for the pisting shop buttons:
		if (Game_Manager.IsShopEnabled())
		{
			buttonShop2.SetActive(true);
			buttonShop3.SetActive(true);
		}
		
		PlayerPrefs.SetInt("isDarkModeUnlocked", 1);
		
		PlayDarkModeMenu(false);
	}
	#endregion
	
	
	void Update()
	{
		if(showFade)
		{
			_fade.alpha += 2 * Time.deltaTime;
			if(_fade.alpha >= 0.7F)
			{
				showFade = false;
			}
		}
		
		if(showFadeOut)
		{
			_fade.alpha -= 2 * Time.deltaTime;
			if(_fade.alpha <= 0F)
			{ showFadeOut = false; }
		}
		
		// Each Escape/Fire2 block is checked in turn within the same frame, so one handler's side
		// effects are visible to the blocks below it. The order and the delays elsewhere keep one
		// press to one action: BackToTitle leaves isPlayMenu false until DelayButtons runs, so the
		// quit block below does not fire in that frame.
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			// back from word world to world choose
			if(!buttonPlay.gameObject.activeSelf && isWorldSelectMenu
				&& !isLevelSelectMenu && !isRestart && !isDarkWorld)
			{
				BackToTitle();
			}
		}
		
		// back from word to choose
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			// ShowWorldChoose can leave isLevelSelectMenu true again when ShowGridPosition lands
			// on world 2 or later. The block above has already been evaluated by then, so the same
			// press does not also go to the title.
			if(isLevelSelectMenu && !isRestart)
			{
				ShowWorldChoose();
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			if(isSettingMenu && !isRestart)
			{
				BackFromSettings();
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			if(isCreditsMenu && !isRestart)
			{
				BackFromCredits();
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			// isRestart takes priority: the back blocks above and the dark-mode block below all
			// require it to be false.
			if(isRestart)
			{
				StartCoroutine(HideRestartMenu());
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{
			if(!isRestart && isDarkWorld)
			{
				StartCoroutine(HideDarkModeMenu());
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{			
			// Quit is offered only on the title screen, outside credits and settings, with
			// isPlayMenu set and PlayMenu active. Without a QuitMenu object the application quits
			// at once.
			if(!isCreditsMenu && !isSettingMenu && isPlayMenu && PlayMenu.activeSelf)
			{
				if(QuitMenu)
				{
					ShowQuitMenu();
				}
				else
				{
					Application.Quit();
				}
			}
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown("Fire2"))
		{			
			if(!isCreditsMenu && !isSettingMenu && isQuit && QuitMenu)
			{
				HideQuitMenu();
			}
		}
	}
	
	public IEnumerator DelayQuitMenu()
	{
		yield return new WaitForEndOfFrame();
		isQuit = true;
	}
	
	private void QuitGame()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Showing plays ShowMenuRestartPack forward. Hiding sets speed to -1 and time to the clip
	/// length, so the same clip plays backwards from its end. The logo, the social buttons and the
	/// stars use the same technique.
	/// </summary>
	void PlayRestartMenu(bool b)
	{
		if(b)
		{
			restartMenu["ShowMenuRestartPack"].speed = 1;
			restartMenu.Play();
		}
		else
		{
			restartMenu["ShowMenuRestartPack"].speed = -1;
			restartMenu["ShowMenuRestartPack"].time = restartMenu["ShowMenuRestartPack"].length;
			restartMenu.Play();
		}
	}
	
	/// <summary>
	/// The darkModeMenu Animation also uses a clip named ShowMenuRestartPack.
	/// </summary>
	private void PlayDarkModeMenu(bool b)
	{
		if(b)
		{
			darkModeMenu["ShowMenuRestartPack"].speed = 1;
			darkModeMenu.Play();
		}
		else
		{
			darkModeMenu["ShowMenuRestartPack"].speed = -1;
			darkModeMenu["ShowMenuRestartPack"].time = darkModeMenu["ShowMenuRestartPack"].length;
			darkModeMenu.Play();
		}
	}
	
	#region all other stuff
	/// <summary>
	/// Returns from the world picker to the title. It reverses the stars, replays the title
	/// background and logo, and hides the level select by moving it 10000 right. It also hides the
	/// back button and brings the title buttons back through DelayButtons.
	/// </summary>
	public void BackToTitle()
	{
		// hidestars
		HideAllStars();
		
		ShowLight();
		
		ShowFaceBookAndTwitter();
		
		mm_levelSelect.ChangeAnimBackGroundToStatic(false);
		//continously animate background
		animBackground.Play("Simple_to_Idle");
		animBackground.PlayQueued("Idle");

		LevelSelectMenu.transform.localPosition = Vector3.right * 10000;
		
		ProfilesButton.SetActive(true);
		
		BackButtonDestination(string.Empty, false);
		
		SettingsMenu.SetActive(false);
		
		StartCoroutine(DelayButtons());
		
		// The main theme restarts only when the current clip is minimapa_music_loop; any other
		// clip keeps playing.
		if(menuMusic.audio.clip.name == "minimapa_music_loop")
		{
			menuMusic.PlayMainTheme();
		}
		
		// show game logo
		ShowGameLogo();
		isWorldSelectMenu = false;
		isLevelSelectMenu = false;
	}
	
	
	
	/// <summary>
	/// The settings and credits buttons return after 0.45 seconds, and the play button and
	/// isPlayMenu after a further 0.1 seconds. Escape therefore cannot open the quit menu before
	/// the play button is back.
	/// </summary>
	private IEnumerator DelayButtons()
	{
		yield return new WaitForSeconds(0.45F);
		
		SettingsButton.SetActive(true);
		CreditsButton.SetActive(true);
		
		yield return new WaitForSeconds(0.1F);
		
		buttonPlay.gameObject.SetActive(true);
		isPlayMenu = true;
	}
	
	#region ANIMATION stuff @!@
	
	/// <summary>
	/// Both handlers open a fixed page in the system browser through Application.OpenURL.
	/// </summary>
	private void OnButtonPressFacebook()
	{
		// Open website
		Application.OpenURL ("https://social.example/game-page");
	}
	
	private void OnButtonPressTwitter()
	{
		// Open website
		Application.OpenURL ("https://microblog.example/studio");
	}
	
	/// <summary>
	/// The light is reset to a fixed local position before showing, and its Idle loop is queued to
	/// follow Show.
	/// </summary>
	private void ShowLight()
	{
		lightOnPlay.transform.localPosition = new Vector3(0, -143, 5); 
		lightOnPlay.Play("Show");
		lightOnPlay.PlayQueued("Idle");
	}
	
	void HideLight()
	{
		lightOnPlay.Play("Hide");
	}
	
	/// <summary>
	/// Reactivates the logo object and plays GameLogo forward. HideGameLogo plays the clip
	/// backwards from its end without deactivating the object.
	/// </summary>
	private void ShowGameLogo()
	{
		gameLogo.gameObject.SetActive(true);
		gameLogo["GameLogo"].speed = 1;
		gameLogo.Play();
	}
	
	private void HideGameLogo()
	{
		gameLogo["GameLogo"].speed = -1;
		gameLogo["GameLogo"].time = gameLogo["GameLogo"].length;
		gameLogo.Play();
	}
	
	void ShowFaceBookAndTwitter()
	{
		faceBookButton["_FaceBookButtonsShow"].speed = 1;
		twitterButton["_TwitterButtonsShow"].speed = 1;
		
		faceBookButton.Play("_FaceBookButtonsShow");
		twitterButton.Play("_TwitterButtonsShow");
	}
	
	void HideFaceBookAndTwitter()
	{
		faceBookButton["_FaceBookButtonsShow"].speed = -1;
		faceBookButton["_FaceBookButtonsShow"].time = faceBookButton["_FaceBookButtonsShow"].length;
		twitterButton["_TwitterButtonsShow"].speed = -1;
		twitterButton["_TwitterButtonsShow"].time = twitterButton["_TwitterButtonsShow"].length;
		
		faceBookButton.Play("_FaceBookButtonsShow");
		twitterButton.Play("_TwitterButtonsShow");
	}
	
	private void ShowAllStars()
	{
		menuStarsShow["MenuStarsShow"].speed = 1;
		menuStarsShow.Play();
	}
	
	private void HideAllStars()
	{
		menuStarsShow["MenuStarsShow"].speed = -1;
		menuStarsShow["MenuStarsShow"].time = menuStarsShow["MenuStarsShow"].length;
		menuStarsShow.Play();
	}
	
	/// <summary>
	/// Moves the shop up 1000 world units and world pages 1 to 4 to local y 10000. These are
	/// absolute positions, unlike DisableWorld's offsets. It also clears isLevelSelectMenu.
	/// </summary>
	private void HideAllWords()
	{
		Shop.transform.position = Vector3.up * 1000;
		Word01.transform.localPosition = Vector3.up * 10000;
		Word02.transform.localPosition = Vector3.up * 10000;
		Word03.transform.localPosition = Vector3.up * 10000;
		Word04.transform.localPosition = Vector3.up * 10000;
		
		isLevelSelectMenu = false;
	}
	
	/// <summary>
	/// functionName is the method name the UIButtonMessage sends when pressed. This class passes
	/// BackToTitle or ShowWorldChoose, or an empty name together with hiding the button. The
	/// one-argument overload keeps the button's visibility.
	/// </summary>
	private void BackButtonDestination(string name, bool enabled)
	{
		backButton.gameObject.SetActive(enabled);
		backButton.functionName = name;
	}
	
	private void BackButtonDestination(string name)
	{
		backButton.functionName = name;
	}
	#endregion

	#endregion
	
	#region INFO PANEL stuff
	/// <summary>
	/// Refreshes the counters from Game_Manager. With unlimited restarts, the infinity marker
	/// replaces the number, the number label turns transparent and restartMenuCol is disabled;
	/// otherwise the label shows HowManyRestarts(). The collider is re-enabled first, so each call
	/// sets it fresh.
	/// </summary>
	public void InfoPanel()
	{
		restartMenuCol.enabled = true;
		
		freeEliminatorLabel.text = Game_Manager.GetFreeEliminatorResources().ToString();
		freeSecondChanceLabel.text = Game_Manager.GetFreeSecondChanceResources().ToString();
		freeZombiesLabel.text = Game_Manager.GetFreeZombieResources().ToString();
		
		playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
		playerStars.text = Game_Manager.GetAllStars().ToString();
		
		if(Game_Manager.IsUnlimitedRestarts())
		{
			// show infinity
			restartInfinity.SetActive(true);
			restarts.alpha = 0f;
			restartMenuCol.enabled = false;
		}
		else
		{
			// show a number
			restarts.alpha = 1;
			restarts.text = Game_Manager.HowManyRestarts().ToString();
		}
	}
	
	public void PlayPartiAddSkull()
	{
		addSkullParti.Play();
	}
	/// <summary>
	/// Spawns a copy of the particle prefab at a random x and y between -2 and 2, at z -1.25. The
	/// copies are not tracked here.
	/// </summary>
	public void PlayPartiAddSkullMega()
	{
		float randPosX = UnityEngine.Random.Range(-2f, 2f); // random pos
		float randPosY = UnityEngine.Random.Range(-2f, 2f); // random pos
		
		Instantiate(specialPartiAddSkull, new Vector3(randPosX, randPosY, -1.25f), transform.rotation);
	}

	/// <summary>
	/// Acts only when restartsCount differs from restartToAdd and RestoreRestarts() reports
	/// success. It then switches restart counting off and closes the restart panel, and the
	/// counters refresh 0.5 seconds later, once HideRestartMenu's first wait is over.
	/// </summary>
	private IEnumerator BuyRestarts()
	{
		if(Game_Manager.Instance().restartsCount != Game_Manager.Instance().restartToAdd)
		{
			if(Game_Manager.RestoreRestarts())
			{
				Debug.Log("BuyRestarts");
				Game_Manager.Instance().canCountRestarts = false;
				
				StartCoroutine(HideRestartMenu());
				
				yield return new WaitForSeconds(0.5F);
				InfoPanel();
				PlayEnergy();
			}
		}
	}

	/// <summary>
	/// Public void entry point for the coroutine. Calling an IEnumerator method directly only
	/// builds the iterator, so it has to be started with StartCoroutine.
	/// </summary>
	public void BUYUNLIRES()
    {
        StartCoroutine(BuyUnlimitedRestarts());
    }

    /// <summary>
    /// Runs the same close-and-refresh steps as BuyRestarts, without its checks.
    /// </summary>
    private IEnumerator BuyUnlimitedRestarts()
    {
        Debug.Log("BuyUnlimitedRestarts HEY");
        Game_Manager.Instance().canCountRestarts = false;

		StartCoroutine(HideRestartMenu());
		
		yield return new WaitForSeconds(0.5F);
		InfoPanel();
		PlayEnergy();
	}
	
	public void PlayEnergy()
    {
    }
	
	/// <summary>
	/// Logs whether the device reports any network reachability.
	/// </summary>
	public void GameCenter()
	{
		Debug.Log("isConnectedToInternet " + (Application.internetReachability != NetworkReachability.NotReachable));
		
		
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
		}
	}
	#endregion

    /// <summary>
    /// Clears the static reference, as OnDisable does.
    /// </summary>
    private void OnDestroy()
    {
        instance = null;
    }
}
