/*
 * Runs the in-level HUD: it sets up panels and the strategic zombie icons, plays the level-start
 * animation, opens and closes the zombie spawn panel with camera zoom, routes Escape and gamepad
 * buttons to whichever menu is open, and handles buying zombies, rescue packs and restarts. Awake
 * caches components and lays out icons before Start reads the strategic-mode panel from
 * Level_Manager. A set of public flags (isPauseMenuOpen, isRestartMenu, isShopOpen, canTrans and
 * others) is the shared state that Update checks each frame to decide which window a back press
 * closes. Other code reaches this object through the static Instance accessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SmoothMoves;
using UnityEngine;

public class InGameHUD : MonoBehaviour
{
	public GameObject levelStartAnim;

	public HudWindowManager hudWindowManager;

	public GameObject uiXboxSpawn;

	public GameObject uiXboxStratSwapZombie;

	public GameObject uiXboxChangeMode;

	public GameObject uiXboxStart;

	public GameObject uiXboxSelectSwapZombie;

	public GameObject uiXboxCancel;

	public GameObject levelCompleteScreen;

	[HideInInspector]
	public SpawnLevelComplete spawnLevelComplete;

	public GameObject levelFailScreen;

	public GameObject pauseMenu;

	public GameObject rescuePackMenu;

	[HideInInspector]
	private RescuePack rescuePack;

	public GameObject restartMenu;

	public GameObject zombieSpawnPanel;

	public GameObject zombieOnLevelStrategic;

	private AnimZomSlot animZomSlot;

	public HUD_TimeAndBrains hud_TimeAndBrains;

	public UISprite starLeft;

	public UISprite starRight;

	public UISprite starAllleft;

	public UISprite starAllright;

	public ZombieSpawner zomSpaw;

	public HUD_ZombiePanelAnim hud_ZombiePanelAnim;

	public UILabel l_RunnerStrat;

	public UILabel l_CrawlerStrat;

	public UILabel l_SleepStrat;

	public UILabel l_GasStrat;

	public string lastZombieName = " ";

	public Transform _01_ZomPosStrat;

	public Transform _02_ZomPos_1Strat;

	public Transform _02_ZomPos_2Strat;

	public Transform _03_ZomPos_01Strat;

	public Transform _03_ZomPos_02Strat;

	public Transform _03_ZomPos_03Strat;

	public Transform _04_ZomPos_01Strat;

	public Transform _04_ZomPos_02Strat;

	public Transform _04_ZomPos_03Strat;

	public Transform _04_ZomPos_04Strat;

	public Transform icoStratRunner;

	public Transform icoStratCrawler;

	public Transform icoStratGas;

	public Transform icoStratSleep;

	public GameObject runnerCost;

	public GameObject crawlerCost;

	public GameObject gasCost;

	public GameObject sleepCost;

	public GameObject freeZombieAmt;

	public UILabel freeZomLabel;

	/// <summary>
	/// Number of zombie types with a non-zero entry in Level_Manager, counted up by WhatPattern.
	/// </summary>
	private int whatPattern;

	[HideInInspector]
	public bool isRightArrowPress;

	[HideInInspector]
	public bool isZombieSelected;

	/// <summary>
	/// True once the close animation's coroutine has finished, false while the spawn panel is open.
	/// </summary>
	[HideInInspector]
	public bool isCloseZombiePanel = true;

	/// <summary>
	/// Master gate for the keyboard and gamepad handlers in Update; DisableCollidersOnButtons and
	/// RestartLevel clear it during transitions.
	/// </summary>
	[HideInInspector]
	public bool canTrans = true;

	[HideInInspector]
	public bool isLevelComplete;

	[HideInInspector]
	public bool isZombiePanelOpen;

	[HideInInspector]
	public bool isLevelFailed;

	[HideInInspector]
	public bool isRestartMenu;

	[HideInInspector]
	public bool isRescueMenu;

	[HideInInspector]
	public bool isShopOpen;

	[HideInInspector]
	public bool isRemoveMenuOpen;

	[HideInInspector]
	public bool isResurrectionMenu;

	[HideInInspector]
	public bool isOptionsOpen;

	[HideInInspector]
	public bool isControlsOpen;

	public GameObject guiButtons;

	private GameObject startLvl;

	public Animation animLeftAnchor;

	public Animation animRightAnchor;

	public Animation animTopPanel;

	public Animation animSpeedButton;

	public Animation animBottomShop;

	public Animation animShowShopPanel;

	public Animation animShowShopPanelRight;

	public Animation animShowShopPanelMiddle;

	public Collider pauseCollider;

	public Collider changeModeCollider;

	public UILabel playerSkulls;

	public UILabel starts;

	public UILabel restarts;

	public UILabel playerSkullsInGameShop;

	public UILabel zombieCost;

	public UILabel freeZombiesLabel;

	public UILabel freeSecondChanceLabel;

	public UILabel freeEliminatorLabel;

	public GameObject restartInfinity;

	public HUD_ShopInGame shopIngame;

	public Tutorials tutorialPanel;

	public Tutorials FAKEtut;

	public ParticleSystem addSkullParti;

	public ParticleSystem addRestartParti;

	public ParticleSystem addRunnerParti;

	public ParticleSystem addCrawlerParti;

	public ParticleSystem addGasParti;

	public ParticleSystem addSleepParti;

	public Transform particleAddSkullPos;

	public UISprite changeModeButton;

	[HideInInspector]
	public RemoveMenu removeMenu;

	[HideInInspector]
	public SecondChanse secondChanse;

	/// <summary>
	/// Read once in Start from Level_Manager.GetAllSeconds and used as the rate factor in
	/// ShowFullStarRight.
	/// </summary>
	private float secendsOnLevel;

	private bool isTouchSupported;

	/// <summary>
	/// Upper limit per zombie type checked by MoreRunner, MoreCrawler, MoreGas and MoreSleep before
	/// a purchase.
	/// </summary>
	private int maxZombieOnLevel = 15;

	/// <summary>
	/// Set in Awake and filled lazily by Instance if another script asks first.
	/// </summary>
	private static InGameHUD instance;

	/// <summary>
	/// Copies of Time.time and Time.deltaTime refreshed in Update so other scripts can read them
	/// statically.
	/// </summary>
	public static float timex;

	public TutorialCustomResurrection customTutRes;

	public TutorialCustomRemove customTutRemove;

	/// <summary>
	/// Cleared while the spawn panel is open so the mode-switch keys in Update do nothing until the
	/// close coroutine sets it again.
	/// </summary>
	public bool canChangeModePC = true;

	/// <summary>
	/// When false, StartLevelAnim starts the custom tutorials instead of turning the camera
	/// controls back on.
	/// </summary>
	public bool isNormalStart = true;

	private Transform nextSlot;

	/// <summary>
	/// Slot the next strategic icon goes into while ChooseZombieOnLevelAndPattern fills a two or
	/// three slot layout.
	/// </summary>
	private Transform nextSlotStrat;

	private bool isRunner;

	private bool isCrawler;

	private bool isGas;

	private bool isSleep;

	/// <summary>
	/// Copy of WhatPattern's count, also passed to the shop and the rescue pack so they use the
	/// same layout.
	/// </summary>
	[HideInInspector]
	public int pattern;

	public bool isZoomIn;

	public bool isZoomOut;

	/// <summary>
	/// Drive the per-frame alpha fade of the four strategic count labels in Update; at most one is
	/// true after ShowZombieOnLevelStrategicPanel.
	/// </summary>
	private bool isShowLabelIn;

	private bool isShowLabelOut;

	/// <summary>
	/// Per-frame delta time published alongside timex.
	/// </summary>
	public static float timexDelta;

	/// <summary>
	/// Toggled by the G key; starts false, so the first press disables the HUD camera and the
	/// second enables it.
	/// </summary>
	private bool guiCamera;

	/// <summary>
	/// Cleared when the pause menu opens and set again 0.8 seconds later, so the same key press
	/// that opened the menu cannot close it in Update.
	/// </summary>
	private bool pausePC = true;

	public bool isPauseMenuOpen;

	/// <summary>
	/// Recomputed every ZoomIn call; the inspector value is overwritten on first use.
	/// </summary>
	public float ZoomSpeed = 200f;

	/// <summary>
	/// Guards AnotherSpawnPoint against a second click while its 0.4 second delay is running.
	/// </summary>
	private bool canZombieIconClick = true;

	/// <summary>
	/// Stays false until the buttons have been shown once, so the hide call made from Awake does
	/// not play the strategic and shop panels' reverse animations.
	/// </summary>
	private bool canHideShopZombiePanel;

	/// <summary>
	/// When false, Pause and ChangeGameMode do nothing.
	/// </summary>
	public bool canPauseMenuActive = true;

	/// <summary>
	/// Seconds accumulated by ShowFullStarRight; never reset in this class.
	/// </summary>
	private float starRightTime;

	/// <summary>
	/// Tracks whether the shop panels were last played forward, so a hide request is ignored when
	/// they are already hidden.
	/// </summary>
	private bool isFullShopOpen;

	/// <summary>
	/// Cleared by DelayResu so LevelFailMenu does not hide the in-game buttons a second time after
	/// the rescue menu already hid them.
	/// </summary>
	private bool showButtonsMenu = true;

	/// <summary>
	/// Index passed to Game_Manager.GetRescuePackLevelCost; grows by one per purchase up to 4.
	/// </summary>
	private int rescuePackLevel;

	private ParticleSystem tempParti;

	private static Dictionary<string, int> fr;

	/// <summary>
	/// Reports the first of the three strategic-mode hint objects as the state of the whole group,
	/// since the setter below switches all three together.
	/// </summary>
	public bool EnableXboxPadInfoStrat()
	{
		return uiXboxSpawn.activeSelf;
	}

	/// <summary>
	/// Shows or hides the three hint objects used in strategic mode as one group.
	/// </summary>
	public void EnableXboxPadInfoStrat(bool b)
	{
		uiXboxSpawn.SetActive(b);
		uiXboxStratSwapZombie.SetActive(b);
		uiXboxChangeMode.SetActive(b);
	}

	/// <summary>
	/// Reports the state of the zombie-select hint group by its first object.
	/// </summary>
	public bool EnableXboxPadInfoSelectZombie()
	{
		return uiXboxStart.activeSelf;
	}

	/// <summary>
	/// Shows or hides the three hint objects used while choosing a zombie.
	/// </summary>
	public void EnableXboxPadInfoSelectZombie(bool b)
	{
		uiXboxStart.SetActive(b);
		uiXboxSelectSwapZombie.SetActive(b);
		uiXboxCancel.SetActive(b);
	}

	/// <summary>
	/// Returns the cached HUD, and on the first call made before Awake searches the scene with
	/// FindObjectOfType; returns null if no InGameHUD exists.
	/// </summary>
	public static InGameHUD Instance()
	{
		if (instance != null)
		{
			return instance;
		}
		instance = UnityEngine.Object.FindObjectOfType(typeof(InGameHUD)) as InGameHUD;
		return instance;
	}

	/// <summary>
	/// Caches component references, resets every menu to hidden and both stars to their starting
	/// fill, lays out strategic icons, then starts either the tutorial or the level-start
	/// animation. ChooseZombieOnLevelAndPattern must come after rescuePack is fetched because it
	/// calls into it.
	/// </summary>
	private void Awake()
	{
		string loadedLevelName = Application.loadedLevelName;
		// The first three level names hide all three shop panels for the whole level.
		if (loadedLevelName == "Level_0101" || loadedLevelName == "Level_0102" || loadedLevelName == "Level_0103")
		{
			animShowShopPanel.gameObject.SetActive(false);
			animShowShopPanelRight.gameObject.SetActive(false);
			animShowShopPanelMiddle.gameObject.SetActive(false);
		}
		instance = this;
		changeModeButton = animLeftAnchor.GetComponentInChildren<UISprite>();
		// The in-game timer stays paused from here until other code resumes it.
		Level_Manager.Instance().timerInGame.pauseTimer = true;
		restartInfinity.SetActive(false);
		pauseCollider = animRightAnchor.GetComponentInChildren<Collider>();
		changeModeCollider = animLeftAnchor.GetComponentInChildren<Collider>();
		spawnLevelComplete = levelCompleteScreen.GetComponent<SpawnLevelComplete>();
		rescuePack = rescuePackMenu.GetComponent<RescuePack>();
		animZomSlot = zombieOnLevelStrategic.GetComponent<AnimZomSlot>();
		removeMenu = GetComponent<RemoveMenu>();
		secondChanse = GetComponent<SecondChanse>();
		// Left star fills up with collected brains from 0; right star drains over time from 1.
		starLeft.fillAmount = 0f;
		starRight.fillAmount = 1f;
		starAllleft.gameObject.SetActive(false);
		starAllright.gameObject.SetActive(true);
		levelStartAnim.SetActive(false);
		pauseMenu.SetActive(false);
		rescuePackMenu.SetActive(false);
		restartMenu.SetActive(false);
		levelFailScreen.SetActive(false);
		levelCompleteScreen.SetActive(false);
		ChooseZombieOnLevelAndPattern();
		// Hides the side anchors while the start animation plays; canHideShopZombiePanel is still
		// false here, so the strategic and shop panels are left alone.
		InGameButtonsActive(false);
		animLeftAnchor.gameObject.SetActive(false);
		animRightAnchor.gameObject.SetActive(false);
		if (tutorialPanel != null)
		{
			ShowTutorial();
		}
		else
		{
			StartCoroutine(StartLevelAnim());
		}
	}

	/// <summary>
	/// Runs after every Awake, so Level_Manager's strategic-mode panel is available here; it
	/// refreshes the shop labels and turns off all camera input until StartLevelAnim turns it back
	/// on.
	/// </summary>
	private void Start()
	{
		InfoPanel();
		zombieCost.text = Game_Manager.GetOneZombieCost().ToString();
		hud_ZombiePanelAnim = Level_Manager.Instance().strategicMode.s_ChooseSpawn_HUD.GetComponent<HUD_ZombiePanelAnim>();
		zombieSpawnPanel = Level_Manager.Instance().strategicMode.s_ChooseSpawn_HUD;
		// Pushes the spawn panel 1000 units along z; ShowZombieChoosePanel later places it at z =
		// -10 over the camera target.
		zombieSpawnPanel.transform.position += Vector3.forward * 1000f;
		UpdateZombieStat();
		secendsOnLevel = Level_Manager.Instance().GetAllSeconds();
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().cameraZoom.OFF();
		CameraFollow.Instance().selectObject.OFF();
		CameraFollow.Instance().isCustomZoom = false;
		Game_Manager.IsZombieDeadOnLevel(false);
	}

	/// <summary>
	/// Stores PlayerPrefs flags for an alert answer: "OK!" sets one global flag, while "Cancel"
	/// sets a flag only on the two named levels.
	/// </summary>
	private void alertButtonClicked(string text)
	{
		if (text == "OK!")
		{
			PlayerPrefs.SetInt("IsAskClicked", 1);
		}
		if (text == "Cancel")
		{
			if (Application.loadedLevelName == "Level_0109")
			{
				PlayerPrefs.SetInt("Level0109AskClicked", 1);
			}
			if (Application.loadedLevelName == "Level_0201")
			{
				PlayerPrefs.SetInt("Level0201AskClicked", 1);
			}
		}
		Debug.Log("alert button clicked: " + text);
	}

	/// <summary>
	/// Timed sequence: 0.4 seconds wait, the localized intro clip and start sound, 1 second later
	/// the buttons and markers appear, and 0.5 seconds after that camera input returns or a custom
	/// tutorial starts.
	/// </summary>
	public IEnumerator StartLevelAnim()
	{
		yield return new WaitForSeconds(0.4f);
		levelStartAnim.transform.localPosition = Vector3.zero;
		BoneAnimation baStart = levelStartAnim.GetComponent<BoneAnimation>();
		string language = Localization.instance.currentLanguage;
		levelStartAnim.SetActive(true);
		// Any language not listed falls back to the English clip.
		switch (language)
		{
		case "English":
			baStart.Play("Show_ENG");
			break;
		case "Polish":
			baStart.Play("Show_PL");
			break;
		case "Portuguese":
			baStart.Play("Show_BRA");
			break;
		case "Chinese":
			baStart.Play("Show_CHN");
			break;
		case "French":
			baStart.Play("Show_FRA");
			break;
		case "German":
			baStart.Play("Show_DE");
			break;
		case "Italian":
			baStart.Play("Show_ITA");
			break;
		case "Japanese":
			baStart.Play("Show_JPN");
			break;
		case "Russian":
			baStart.Play("Show_RUS");
			break;
		case "Spanish":
			baStart.Play("Show_SPA");
			break;
		default:
			baStart.Play("Show_ENG");
			break;
		}
		Level_Manager.Instance().PlayOneClip(Sound_Manager.Instance().soundLevelStart);
		yield return new WaitForSeconds(1f);
		InGameButtonsActive(true);
		// Start and finish markers are shown only on the first launch of the start point, then the
		// flag is cleared; ground buttons show their markers every time.
		if (Level_Manager.Instance().startPoint.firstLaunch)
		{
			Level_Manager.Instance().startPoint.ShowMarker();
			Level_Manager.Instance().finishPoint.ShowMarker();
			Level_Manager.Instance().startPoint.firstLaunch = false;
		}
		foreach (Button_Ground_01 bt in Level_Manager.Instance().ListOfButtons)
		{
			bt.ShowMarker();
		}
		yield return new WaitForSeconds(0.5f);
		if (isNormalStart)
		{
			CameraFollow.Instance().dragCamera.ON();
			CameraFollow.Instance().cameraZoom.ON();
			CameraFollow.Instance().selectObject.ON();
			CameraFollow.Instance().isCustomZoom = true;
			Game_Manager.IsHUDElementEnabled(false);
		}
		else
		{
			// Both custom tutorials can start if both references are set.
			if (customTutRes)
			{
				CameraFollow.Instance().dragCamera.OFF();
				CameraFollow.Instance().cameraZoom.OFF();
				customTutRes.StartTutorial();
			}
			if (customTutRemove)
			{
				CameraFollow.Instance().dragCamera.OFF();
				CameraFollow.Instance().cameraZoom.OFF();
				customTutRemove.StartTutorial();
			}
		}
		Game_Manager.IsZombieDeadOnLevel(false);
	}

	/// <summary>
	/// Counts how many of the four zombie types have a non-zero entry in Level_Manager and records
	/// which ones, so the count picks the icon layout. The count starts from the field's value,
	/// which is 0 on the single call from Awake.
	/// </summary>
	private int WhatPattern()
	{
		if (Level_Manager.Instance().runner != 0)
		{
			whatPattern++;
			isRunner = true;
		}
		if (Level_Manager.Instance().crawler != 0)
		{
			whatPattern++;
			isCrawler = true;
		}
		if (Level_Manager.Instance().gas != 0)
		{
			whatPattern++;
			isGas = true;
		}
		if (Level_Manager.Instance().sleepWalker != 0)
		{
			whatPattern++;
			isSleep = true;
		}
		return whatPattern;
	}

	/// <summary>
	/// Parents each present type's icon under a slot for the 1, 2, 3 or 4 icon layout, in the fixed
	/// order runner, crawler, gas, sleep, so present types fill slots from the first one onward. A
	/// count of 0 moves nothing but is still passed to the shop and rescue pack.
	/// </summary>
	private void ChooseZombieOnLevelAndPattern()
	{
		pattern = WhatPattern();
		switch (pattern)
		{
		case 1:
			if (isRunner)
			{
				icoStratRunner.transform.parent = _01_ZomPosStrat.transform;
				icoStratRunner.transform.position = _01_ZomPosStrat.transform.position;
			}
			if (isCrawler)
			{
				icoStratCrawler.transform.parent = _01_ZomPosStrat.transform;
				icoStratCrawler.transform.position = _01_ZomPosStrat.transform.position;
			}
			if (isGas)
			{
				icoStratGas.transform.parent = _01_ZomPosStrat.transform;
				icoStratGas.transform.position = _01_ZomPosStrat.transform.position;
			}
			if (isSleep)
			{
				icoStratSleep.transform.parent = _01_ZomPosStrat.transform;
				icoStratSleep.transform.position = _01_ZomPosStrat.transform.position;
			}
			break;
		// Example: crawler and sleep only; runner is absent so crawler takes slot 1 and moves
		// nextSlotStrat to slot 2, where sleep goes.
		case 2:
			if (isRunner)
			{
				icoStratRunner.transform.parent = _02_ZomPos_1Strat.transform;
				icoStratRunner.transform.position = _02_ZomPos_1Strat.transform.position;
				nextSlotStrat = _02_ZomPos_2Strat;
			}
			else
			{
				nextSlotStrat = _02_ZomPos_1Strat;
			}
			if (isCrawler)
			{
				icoStratCrawler.transform.parent = nextSlotStrat.transform;
				icoStratCrawler.transform.position = nextSlotStrat.transform.position;
				nextSlotStrat = _02_ZomPos_2Strat;
			}
			if (isGas)
			{
				icoStratGas.transform.parent = nextSlotStrat.transform;
				icoStratGas.transform.position = nextSlotStrat.transform.position;
				nextSlotStrat = _02_ZomPos_2Strat;
			}
			if (isSleep)
			{
				icoStratSleep.transform.parent = nextSlotStrat.transform;
				icoStratSleep.transform.position = nextSlotStrat.transform.position;
				nextSlotStrat = _02_ZomPos_2Strat;
			}
			break;
		// Example: runner, gas and sleep; runner takes slot 01, gas slot 02, then nextSlotStrat
		// becomes 03 for sleep. With crawler instead of gas, crawler takes 02 and the isRunner
		// check sends sleep to 03.
		case 3:
			if (isRunner)
			{
				icoStratRunner.transform.parent = _03_ZomPos_01Strat.transform;
				icoStratRunner.transform.position = _03_ZomPos_01Strat.transform.position;
				nextSlotStrat = _03_ZomPos_02Strat;
			}
			else
			{
				nextSlotStrat = _03_ZomPos_01Strat;
			}
			if (isCrawler)
			{
				icoStratCrawler.transform.parent = nextSlotStrat.transform;
				icoStratCrawler.transform.position = nextSlotStrat.transform.position;
				if (isRunner)
				{
					nextSlotStrat = _03_ZomPos_03Strat;
				}
				else
				{
					nextSlotStrat = _03_ZomPos_02Strat;
				}
			}
			if (isGas)
			{
				icoStratGas.transform.parent = nextSlotStrat.transform;
				icoStratGas.transform.position = nextSlotStrat.transform.position;
				nextSlotStrat = _03_ZomPos_03Strat;
			}
			if (isSleep)
			{
				icoStratSleep.transform.parent = nextSlotStrat.transform;
				icoStratSleep.transform.position = nextSlotStrat.transform.position;
			}
			break;
		// With all four types present each icon has its own fixed slot.
		case 4:
			if (isRunner)
			{
				icoStratRunner.transform.parent = _04_ZomPos_01Strat.transform;
				icoStratRunner.transform.position = _04_ZomPos_01Strat.transform.position;
			}
			if (isCrawler)
			{
				icoStratCrawler.transform.parent = _04_ZomPos_02Strat.transform;
				icoStratCrawler.transform.position = _04_ZomPos_02Strat.transform.position;
			}
			if (isGas)
			{
				icoStratGas.transform.parent = _04_ZomPos_03Strat.transform;
				icoStratGas.transform.position = _04_ZomPos_03Strat.transform.position;
			}
			if (isSleep)
			{
				icoStratSleep.transform.parent = _04_ZomPos_04Strat.transform;
				icoStratSleep.transform.position = _04_ZomPos_04Strat.transform.position;
			}
			break;
		}
		shopIngame.ChooseZombieOnLevelAndPattern(pattern, isRunner, isCrawler, isGas, isSleep);
		rescuePack.ChooseZombieOnLevelAndPattern(pattern, isRunner, isCrawler, isGas, isSleep);
	}

	/// <summary>
	/// Passes arrow visibility through to the spawn panel's animator.
	/// </summary>
	public void ArrowStatus(bool leftArrow, bool rightArrow)
	{
		hud_ZombiePanelAnim.ArrowStatusAnim(leftArrow, rightArrow);
	}

	/// <summary>
	/// Hides both arrows and plays the panel's button-hide animation.
	/// </summary>
	public void ArrowStatus()
	{
		hud_ZombiePanelAnim.ArrowStatusAnim(leftArrow: false, rightArrow: false);
		hud_ZombiePanelAnim.HideButtonsAnim();
	}

	/// <summary>
	/// Opens the zombie spawn panel over the camera target: it blocks mode switching, starts the
	/// zoom-in in Update, disables camera drag, zoom and selection, and hides all level markers so
	/// they do not overlap the panel.
	/// </summary>
	public void ShowZombieChoosePanel()
	{
		canChangeModePC = false;
		ArrowStatus(leftArrow: false, rightArrow: false);
		isCloseZombiePanel = false;
		isZombiePanelOpen = true;
		isZoomIn = true;
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().cameraZoom.OFF();
		CameraFollow.Instance().selectObject.OFF();
		Level_Manager.Instance().startPoint.HideMarker();
		Level_Manager.Instance().finishPoint.HideMarker();
		foreach (ZombieObject zombie in Level_Manager.Instance().ListOfActiveZombies)
		{
			zombie.HideMarker();
		}
		foreach (Button_Ground_01 bt in Level_Manager.Instance().ListOfButtons)
		{
			bt.HideMarker();
		}
		zombieSpawnPanel.transform.position = new Vector3(CameraFollow.Instance().target.position.x, CameraFollow.Instance().target.position.y, -10f);
		hud_ZombiePanelAnim.PlayStartAnim();
		Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombiePanelShow);
		Level_Manager.Instance().RiskyUpdate();
	}

	/// <summary>
	/// Re-enables custom zoom half a second later.
	/// </summary>
	private IEnumerator DelayCustomZoom()
	{
		yield return new WaitForSeconds(0.5f);
		CameraFollow.Instance().isCustomZoom = true;
	}

	/// <summary>
	/// Clears the open-panel flags, brings the strategic and shop panels back and starts the close
	/// animation; camera control and markers come back in CloseZombieChoosePanelAnim after the
	/// animation delay.
	/// </summary>
	public void CloseZombieChoosePanel()
	{
		isZombiePanelOpen = false;
		isZombieSelected = false;
		ShowZombieOnLevelStrategicPanel(isOn: true);
		ShowShopInGame(isFullShop: true);
		CameraFollow.Instance().dragCamera.isSpawnerSelected = false;
		CameraFollow.Instance().isSelectedObject = false;
		hud_ZombiePanelAnim.PlayCloseAnim();
		StartCoroutine(CloseZombieChoosePanelAnim());
		Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombiePanelHide);
	}

	/// <summary>
	/// After 0.4 seconds starts the zoom-out, shows markers and clears the camera target; object
	/// selection and mode switching come back only after a further 0.5 seconds.
	/// </summary>
	private IEnumerator CloseZombieChoosePanelAnim()
	{
		yield return new WaitForSeconds(0.4f);
		isCloseZombiePanel = true;
		isZoomOut = true;
		Level_Manager.Instance().startPoint.ShowMarker();
		Level_Manager.Instance().finishPoint.ShowMarker();
		CameraFollow.Instance().cameraZoom.ON();
		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().isCustomZoom = true;
		CameraFollow.Instance().target = null;
		foreach (Button_Ground_01 bg in Level_Manager.Instance().ListOfButtons)
		{
			bg.ShowMarker();
		}
		foreach (ZombieObject z in Level_Manager.Instance().ListOfActiveZombies)
		{
			// Zombies with no strategic marker are skipped; the rest show one of two markers
			// depending on freeInput.
			if (!(z.markerStrategicRef != null))
			{
				continue;
			}
			if (z.freeInput)
			{
				z.markerStrategicRef.SetActive(true);
				z.markerStrategicOtherRef.SetActive(false);
				z.ShowMarker();
				continue;
			}
			z.markerStrategicRef.SetActive(false);
			z.markerStrategicOtherRef.SetActive(true);
			z.ShowMarker();
		}
		yield return new WaitForSeconds(0.5f);
		CameraFollow.Instance().selectObject.ON();
		canChangeModePC = true;
	}

	/// <summary>
	/// Refreshes the spawn panel's counts and the four strategic labels from Level_Manager's
	/// per-type amounts.
	/// </summary>
	public void UpdateZombieStat()
	{
		hud_ZombiePanelAnim.UpdateZombieStat();
		l_RunnerStrat.text = Level_Manager.Instance().runner_Amt.ToString();
		l_CrawlerStrat.text = Level_Manager.Instance().crawler_Amt.ToString();
		l_SleepStrat.text = Level_Manager.Instance().sleep_Amt.ToString();
		l_GasStrat.text = Level_Manager.Instance().gas_Amt.ToString();
	}

	/// <summary>
	/// Each frame: advances any running zoom and label fade, publishes time values, then routes
	/// Escape, Start and Fire2 to whichever menu flag is set, handles the mode switch and manual
	/// spawn-point selection, and toggles the HUD camera on G.
	/// </summary>
	private void Update()
	{
		if (isZoomIn)
		{
			ZoomIn();
		}
		if (isZoomOut)
		{
			ZoomOut();
		}
		timex = Time.time;
		timexDelta = Time.deltaTime;
		if (isShowLabelIn)
		{
			l_RunnerStrat.alpha += 3f * Time.deltaTime;
			l_CrawlerStrat.alpha += 3f * Time.deltaTime;
			l_GasStrat.alpha += 3f * Time.deltaTime;
			l_SleepStrat.alpha += 3f * Time.deltaTime;
			if (l_RunnerStrat.alpha >= 1f)
			{
				isShowLabelIn = false;
			}
		}
		if (isShowLabelOut)
		{
			l_RunnerStrat.alpha -= 2f * Time.deltaTime;
			l_CrawlerStrat.alpha -= 2f * Time.deltaTime;
			l_GasStrat.alpha -= 2f * Time.deltaTime;
			l_SleepStrat.alpha -= 2f * Time.deltaTime;
			if (l_RunnerStrat.alpha <= 0f)
			{
				isShowLabelOut = false;
			}
		}
		// Opening pause needs no HUD element active; Pause clears pausePC, so the close check
		// below fails in the same frame and for the next 0.8 seconds.
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start")) && !isPauseMenuOpen && !Game_Manager.IsHUDElementEnabled() && !isRestartMenu && canTrans)
		{
			pausePC = false;
			Pause();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isPauseMenuOpen && Game_Manager.IsHUDElementEnabled() && pausePC && !isRestartMenu && canTrans)
		{
			BackToGame();
		}
		// The restart menu is closed first; every other back handler also requires isRestartMenu
		// to be false, so only this one fires while it is open.
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isRestartMenu && canTrans)
		{
			hudWindowManager.restartMenu.ExitRestartMenu();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isLevelComplete && canTrans && !isRestartMenu)
		{
			StartCoroutine(LevelSelect());
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isLevelFailed && canTrans && !isRestartMenu)
		{
			StartCoroutine(LevelSelect());
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isRescueMenu && canTrans && !isRestartMenu)
		{
			StartCoroutine(DelayResu());
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isShopOpen && canTrans && !isRestartMenu)
		{
			hudWindowManager.ShopInGameHide();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isRemoveMenuOpen && canTrans && !isRestartMenu)
		{
			Instance().removeMenu.ExitRemoveMode();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isResurrectionMenu && canTrans && !isRestartMenu)
		{
			Instance().secondChanse.CancelSC();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isOptionsOpen && canTrans && !isRestartMenu)
		{
			Instance().hudWindowManager.HideOptions();
		}
		if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2")) && isControlsOpen && canTrans && !isRestartMenu)
		{
			Instance().hudWindowManager.HideControls();
		}
		// Without touch support the right mouse button also switches mode.
		if (!isTouchSupported)
		{
			if (Input.GetKeyDown(KeyCode.Tab) || Input.GetButtonDown("StrategicMode") || Input.GetMouseButtonDown(1))
			{
				if (!Game_Manager.IsHUDElementEnabled() && canChangeModePC)
				{
					ChangeGameMode();
				}
			}
		}
		else if ((Input.GetKeyDown(KeyCode.Tab) || Input.GetButtonDown("StrategicMode")) && !Game_Manager.IsHUDElementEnabled() && canChangeModePC)
		{
			ChangeGameMode();
		}
		// Enter, Return or Jump picks a spawn point only in strategic mode with no HUD element,
		// spawn panel or restart menu open.
		if ((Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("Jump")) && Level_Manager.Instance().isStrategicMode && !Game_Manager.isHUDEnabled && !isZombiePanelOpen && !isRestartMenu)
		{
			CameraFollow.Instance().selectObject.SelectSpawnPointManual();
		}
		if (Input.GetKeyDown(KeyCode.G))
		{
			GetComponentInChildren<Camera>().enabled = guiCamera;
			guiCamera = !guiCamera;
		}
	}

	/// <summary>
	/// Lets the pause menu be closed by key again 0.8 seconds after it opened.
	/// </summary>
	private IEnumerator DelayShowPauseOnDesktop()
	{
		yield return new WaitForSeconds(0.8f);
		pausePC = true;
	}

	/// <summary>
	/// Shrinks the orthographic size toward 60; above 120 the speed is size squared over 60, so at
	/// 180 it shrinks 540 units a second, then 120 units a second below that. Stops and clamps at
	/// 60.
	/// </summary>
	public void ZoomIn()
	{
		if (CameraFollow.Instance().camera.orthographicSize > 120f)
		{
			ZoomSpeed = CameraFollow.Instance().camera.orthographicSize * (CameraFollow.Instance().camera.orthographicSize / 60f);
		}
		else
		{
			ZoomSpeed = 120f;
		}
		CameraFollow.Instance().camera.orthographicSize -= ZoomSpeed * Time.deltaTime;
		if (CameraFollow.Instance().camera.orthographicSize <= 60f)
		{
			isZoomIn = false;
			CameraFollow.Instance().camera.orthographicSize = 60f;
		}
	}

	/// <summary>
	/// Grows the orthographic size by 110 units a second and clamps at 100.
	/// </summary>
	public void ZoomOut()
	{
		CameraFollow.Instance().camera.orthographicSize += 110f * Time.deltaTime;
		if (CameraFollow.Instance().camera.orthographicSize >= 100f)
		{
			isZoomOut = false;
			CameraFollow.Instance().camera.orthographicSize = 100f;
		}
	}

	/// <summary>
	/// Hides the strategic and shop panels, moves Level_Manager to its next spawn point and reopens
	/// the spawn panel 0.4 seconds later; a click during that wait does nothing.
	/// </summary>
	public IEnumerator AnotherSpawnPoint()
	{
		if (canZombieIconClick)
		{
			canZombieIconClick = false;
			Game_Manager.isHUDEnabled = true;
			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().isCustomZoom = false;
			ShowZombieOnLevelStrategicPanel(isOn: false);
			ShowShopInGame(isFullShop: false);
			Level_Manager.Instance().NextSpawnPoint();
			yield return new WaitForSeconds(0.4f);
			ShowZombieChoosePanel();
			Game_Manager.isHUDEnabled = false;
			canZombieIconClick = true;
		}
	}

	/// <summary>
	/// Enters strategic mode at size 60, zooms out toward 100, then after 0.5 seconds targets the
	/// current spawn point and zooms back in before reopening the spawn panel.
	/// </summary>
	public IEnumerator BackToLastStarPosition()
	{
		Level_Manager.StrategicMode(true);
		Camera.main.orthographicSize = 60f;
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().isCustomZoom = false;
		isZoomOut = true;
		yield return new WaitForSeconds(0.5f);
		CameraFollow.Instance().target = Level_Manager.Instance().curSpawnPoint;
		isZoomIn = true;
		yield return new WaitForSeconds(0.4f);
		ShowZombieChoosePanel();
	}

	/// <summary>
	/// Detaches the sound listener from its parent, switches to the completion sound and hands the
	/// results to the completion screen; isLevelComplete then routes back presses in Update to
	/// LevelSelect.
	/// </summary>
	public void LevelCompletePanel(bool isBrainMax, bool isGoldTime, float minutes, float seconds, float bonusTime, int brainsOnLevel, int brainsOnLevelStart)
	{
		Level_Manager.Instance().SoundListener.transform.parent = null;
		Level_Manager.Instance().StopClip();
		Level_Manager.Instance().PlayOneClip(Sound_Manager.Instance().soundLevelComplete);
		isLevelComplete = true;
		spawnLevelComplete.ShowEndPanel(isBrainMax, isGoldTime, minutes, seconds, bonusTime, brainsOnLevel, brainsOnLevelStart);
	}

	/// <summary>
	/// Shows the win panel and starts the completion screen animation.
	/// </summary>
	public void LevelCompletePanelAnim()
	{
		hudWindowManager.ShowWinMenuPanel(true, true);
		spawnLevelComplete.gameObject.SetActive(true);
		spawnLevelComplete.ShowEndPanelAnim();
	}

	/// <summary>
	/// Hides the strategic panel in strategic mode, shows the pause menu, hides the buttons and
	/// turns off all camera input before pausing Level_Manager.
	/// </summary>
	public void Pause()
	{
		if (canPauseMenuActive)
		{
			pausePC = false;
			StartCoroutine(DelayShowPauseOnDesktop());
			if (Level_Manager.Instance().isStrategicMode)
			{
				NGUITools.SetActive(zombieOnLevelStrategic, state: false);
			}
			hudWindowManager.ShowPauseMenuPanel(true, true);
			InGameButtonsActive(isOn: false);
			isPauseMenuOpen = true;
			CameraFollow.Instance().cameraZoom.OFF();
			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().selectObject.OFF();
			CameraFollow.Instance().isCustomZoom = false;
			Level_Manager.Instance().Pause(true);
			Level_Manager.Instance().RiskyUpdate();
		}
	}

	/// <summary>
	/// Restores the strategic panel hidden by Pause and leaves the rest of the resume to
	/// HudWindowManager.
	/// </summary>
	public void BackToGame()
	{
		if (Level_Manager.Instance().isStrategicMode)
		{
			NGUITools.SetActive(zombieOnLevelStrategic, state: true);
		}
		isPauseMenuOpen = false;
		hudWindowManager.PauseBackToGame();
	}

	private IEnumerator DelayInGameButtonsActive()
	{
		yield return new WaitForSeconds(0.5f);
		Instance().InGameButtonsActive(isOn: true);
	}

	/// <summary>
	/// Outside strategic mode it enters it and pushes the spawn panel 1000 units along z; inside
	/// it, leaving requires at least one active zombie.
	/// </summary>
	public void ChangeGameMode()
	{
		if (canPauseMenuActive)
		{
			if (!Level_Manager.Instance().isStrategicMode)
			{
				Level_Manager.StrategicMode(true);
				hud_ZombiePanelAnim.gameObject.transform.position = Vector3.forward * 1000f;
				return;
			}
			if (Level_Manager.Instance().ListOfActiveZombies.Count == 0)
			{
				return;
			}
			Level_Manager.StrategicMode(false);
		}
	}

	private IEnumerator CanChangeMode()
	{
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Both branches move to the next spawn point; the runner is customized only when its strategic
	/// label does not read "0". The three methods below follow the same pattern.
	/// </summary>
	public void SetCustomRun()
	{
		if (l_RunnerStrat.text != "0")
		{
			hud_ZombiePanelAnim.RunnerCustom();
			StartCoroutine(AnotherSpawnPoint());
		}
		else
		{
			StartCoroutine(AnotherSpawnPoint());
		}
	}

	public void SetCustomCraw()
	{
		if (l_CrawlerStrat.text != "0")
		{
			hud_ZombiePanelAnim.CrawlerCustom();
			StartCoroutine(AnotherSpawnPoint());
		}
		else
		{
			StartCoroutine(AnotherSpawnPoint());
		}
	}

	public void SetCustomGas()
	{
		if (l_GasStrat.text != "0")
		{
			hud_ZombiePanelAnim.GasCustom();
			StartCoroutine(AnotherSpawnPoint());
		}
		else
		{
			StartCoroutine(AnotherSpawnPoint());
		}
	}

	public void SetCustomSleep()
	{
		if (l_SleepStrat.text != "0")
		{
			hud_ZombiePanelAnim.SleepCustom();
			StartCoroutine(AnotherSpawnPoint());
		}
		else
		{
			StartCoroutine(AnotherSpawnPoint());
		}
	}

	/// <summary>
	/// Marks a zombie as chosen and passes the type name to Level_Manager; the three methods below
	/// do the same for their types.
	/// </summary>
	public void SetZombieRunner()
	{
		isZombieSelected = true;
		hud_ZombiePanelAnim.RunnerSelected();
		Level_Manager.Instance().SetZombieToSpawn("ZombieRunner");
	}

	public void SetZombieCrawler()
	{
		isZombieSelected = true;
		hud_ZombiePanelAnim.CrawlerSelected();
		Level_Manager.Instance().SetZombieToSpawn("ZombieCrawler");
	}

	public void SetZombieSleepWalker()
	{
		isZombieSelected = true;
		hud_ZombiePanelAnim.SleepSelected();
		Level_Manager.Instance().SetZombieToSpawn("ZombieSleepwalker");
	}

	public void SetZombieGas()
	{
		isZombieSelected = true;
		hud_ZombiePanelAnim.GasSelected();
		Level_Manager.Instance().SetZombieToSpawn("ZombieGas");
	}

	/// <summary>
	/// Starts spawning facing right and makes the camera follow the spawner; only this direction
	/// sets isRightArrowPress.
	/// </summary>
	public void SpawnRightDir()
	{
		isZombiePanelOpen = false;
		zomSpaw.RightSpawnDir = true;
		zomSpaw.spawn = true;
		CameraFollow.Instance().target = zomSpaw.GetComponent<Transform>();
		Instance().ArrowStatus(leftArrow: false, rightArrow: false);
		isRightArrowPress = true;
	}

	public void SpawnLeftDir()
	{
		isZombiePanelOpen = false;
		zomSpaw.RightSpawnDir = false;
		zomSpaw.spawn = true;
		CameraFollow.Instance().target = zomSpaw.GetComponent<Transform>();
		Instance().ArrowStatus(leftArrow: false, rightArrow: false);
	}

	public void UpdateBrainsCollected()
	{
		hud_TimeAndBrains.UpdateBrainPoints();
	}

	/// <summary>
	/// Shows or hides the side anchors by playing their animations forward, or backward from their
	/// end by setting speed to -1 and time to the clip length. It also tells Game_Manager a HUD
	/// element is active whenever the buttons are hidden.
	/// </summary>
	public void InGameButtonsActive(bool isOn)
	{
		Game_Manager.IsHUDElementEnabled(!isOn);
		if (isOn)
		{
			canHideShopZombiePanel = true;
			pauseCollider.enabled = true;
			changeModeCollider.enabled = true;
			animRightAnchor["RightAnchorAnim"].speed = 1f;
			animRightAnchor.Play();
			animLeftAnchor["LeftAnchorAnim"].speed = 1f;
			animLeftAnchor.Play();
			if (animSpeedButton.gameObject.activeSelf)
			{
				animSpeedButton["LeftAnchorAnim"].speed = 1f;
				animSpeedButton.Play();
			}
			animLeftAnchor.gameObject.SetActive(true);
			animRightAnchor.gameObject.SetActive(true);
			// The strategic and shop panels follow the buttons only while the spawn panel is
			// closed.
			if (!isZombiePanelOpen)
			{
				ShowZombieOnLevelStrategicPanel(isOn: true);
				ShowShopInGame(isFullShop: true);
			}
		}
		else
		{
			pauseCollider.enabled = false;
			changeModeCollider.enabled = false;
			animRightAnchor["RightAnchorAnim"].speed = -1f;
			animRightAnchor["RightAnchorAnim"].time = animRightAnchor["RightAnchorAnim"].length;
			animRightAnchor.Play("RightAnchorAnim");
			animLeftAnchor["LeftAnchorAnim"].speed = -1f;
			animLeftAnchor["LeftAnchorAnim"].time = animLeftAnchor["LeftAnchorAnim"].length;
			animLeftAnchor.Play("LeftAnchorAnim");
			if (animSpeedButton.gameObject.activeSelf)
			{
				animSpeedButton["LeftAnchorAnim"].speed = -1f;
				animSpeedButton["LeftAnchorAnim"].time = animSpeedButton["LeftAnchorAnim"].length;
				animSpeedButton.Play("LeftAnchorAnim");
			}
			if (!isZombiePanelOpen && canHideShopZombiePanel)
			{
				ShowZombieOnLevelStrategicPanel(isOn: false);
				ShowShopInGame(isFullShop: false);
			}
		}
	}

	/// <summary>
	/// Turns off both button colliders and, through canTrans, every back-key handler in Update.
	/// </summary>
	public void DisableCollidersOnButtons()
	{
		pauseCollider.enabled = false;
		changeModeCollider.enabled = false;
		canTrans = false;
	}

	public void EnabledCollidersOnButtons()
	{
		pauseCollider.enabled = true;
		changeModeCollider.enabled = true;
		canTrans = true;
	}

	/// <summary>
	/// Plays the fail sound and shows the fail panel; clearing isRescueMenu hands back-key handling
	/// from the rescue menu to the fail screen.
	/// </summary>
	public void LevelFailMenu()
	{
		Level_Manager.Instance().StopClip();
		Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundLevelFailed);
		Game_Manager.Instance().flurryLevelFailed();
		if (showButtonsMenu)
		{
			InGameButtonsActive(isOn: false);
		}
		isLevelFailed = true;
		isRescueMenu = false;
		hudWindowManager.ShowFailMenuPanel(true, true);
	}

	/// <summary>
	/// Pauses the game and shows the rescue pack offer; isRescueMenu makes a back press decline it
	/// through DelayResu.
	/// </summary>
	public void RescuePackMenu()
	{
		Level_Manager.PauseGame(true);
		InGameButtonsActive(isOn: false);
		isRescueMenu = true;
		hudWindowManager.ShowRescueMenuPanel(true, false);
	}

	/// <summary>
	/// Adds one brain's share to the left star; with 4 brains at level start each call adds 0.25
	/// and the fourth call reaches exactly 1 and shows starAllleft.
	/// </summary>
	public void ShowFullStarLeft()
	{
		float brainsOnLevelStart = Level_Manager.Instance().brainsOnLevelStart;
		float fillAmount = 1f / brainsOnLevelStart;
		starLeft.fillAmount += fillAmount;
		if (starLeft.fillAmount == 1f)
		{
			starAllleft.gameObject.SetActive(true);
		}
	}

	public void ShowFullStarRight()
	{
		// starRightTime grows by elapsed seconds, so starRightTime * secendsOnLevel is the Lerp factor.
		// Lerp clamps at 1, so the star empties once starRightTime reaches 1 / secendsOnLevel; for
		// example, with secendsOnLevel = 0.02 that takes 50 seconds.
		starRightTime += 1f * Time.deltaTime;
		starRight.fillAmount = Mathf.Lerp(1f, 0f, starRightTime * secendsOnLevel);
		if (starRight.fillAmount == 0f)
		{
			starAllright.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Showing sets the four labels to alpha 0 and Update raises them 3 per second, about a third
	/// of a second; hiding starts them at 1 and lowers them 2 per second. Both fades stop on the
	/// runner label's value alone.
	/// </summary>
	public void ShowZombieOnLevelStrategicPanel(bool isOn)
	{
		if (isOn)
		{
			l_RunnerStrat.alpha = 0f;
			l_CrawlerStrat.alpha = 0f;
			l_GasStrat.alpha = 0f;
			l_SleepStrat.alpha = 0f;
			isShowLabelIn = true;
			isShowLabelOut = false;
			zombieOnLevelStrategic.animation["ShowPanelTop"].speed = 1f;
			zombieOnLevelStrategic.animation.Play();
		}
		else if (!isOn)
		{
			l_RunnerStrat.alpha = 1f;
			l_CrawlerStrat.alpha = 1f;
			l_GasStrat.alpha = 1f;
			l_SleepStrat.alpha = 1f;
			isShowLabelIn = false;
			isShowLabelOut = true;
			zombieOnLevelStrategic.animation["ShowPanelTop"].speed = -1f;
			zombieOnLevelStrategic.animation["ShowPanelTop"].time = zombieOnLevelStrategic.animation["ShowPanelTop"].length;
			zombieOnLevelStrategic.animation.Play("ShowPanelTop");
		}
	}

	/// <summary>
	/// Showing always replays the forward animation; hiding happens only if the panels are
	/// currently marked open.
	/// </summary>
	public void ShowShopInGame(bool isFullShop)
	{
		if (isFullShop)
		{
			ShowFullMenu();
		}
		else if (isFullShopOpen)
		{
			HideFullMenu();
		}
	}

	/// <summary>
	/// Plays the three shop panel animations forward and marks them open.
	/// </summary>
	public void ShowFullMenu()
	{
		animShowShopPanel.animation["ShopInGameShow"].speed = 1f;
		animShowShopPanel.animation.Play("ShopInGameShow");
		animShowShopPanelRight.animation["ShopInGameUp"].speed = 1f;
		animShowShopPanelRight.animation.Play("ShopInGameUp");
		animShowShopPanelMiddle.animation["ShopInGameUp"].speed = 1f;
		animShowShopPanelMiddle.animation.Play("ShopInGameUp");
		isFullShopOpen = true;
	}

	/// <summary>
	/// Clears the open flag and plays the three animations backward from their end.
	/// </summary>
	public void HideFullMenu()
	{
		isFullShopOpen = false;
		animShowShopPanel.animation["ShopInGameShow"].speed = -1f;
		animShowShopPanel.animation["ShopInGameShow"].time = animShowShopPanel.animation["ShopInGameShow"].length;
		animShowShopPanel.animation.Play("ShopInGameShow");
		animShowShopPanelRight.animation["ShopInGameUp"].speed = -1f;
		animShowShopPanelRight.animation["ShopInGameUp"].time = animShowShopPanelRight.animation["ShopInGameUp"].length;
		animShowShopPanelRight.animation.Play("ShopInGameUp");
		animShowShopPanelMiddle.animation["ShopInGameUp"].speed = -1f;
		animShowShopPanelMiddle.animation["ShopInGameUp"].time = animShowShopPanelMiddle.animation["ShopInGameUp"].length;
		animShowShopPanelMiddle.animation.Play("ShopInGameUp");
	}

	/// <summary>
	/// Reactivates the four strategic labels after 0.8 seconds.
	/// </summary>
	private IEnumerator DelayLabelZom()
	{
		yield return new WaitForSeconds(0.8f);
		l_RunnerStrat.gameObject.SetActive(true);
		l_CrawlerStrat.gameObject.SetActive(true);
		l_SleepStrat.gameObject.SetActive(true);
		l_GasStrat.gameObject.SetActive(true);
	}

	/// <summary>
	/// With restarts left or unlimited, reloads the level at once; otherwise blocks back keys
	/// through canTrans and swaps whichever of the pause, win or fail panels is up for the restart
	/// purchase menu.
	/// </summary>
	public IEnumerator RestartLevel()
	{
		Game_Manager.Instance().GetComponent<CustomCursor>().DisableCursor();
		if (Game_Manager.HowManyRestarts() > 0 || Game_Manager.IsUnlimitedRestarts())
		{
			yield return new WaitForSeconds(0f);
			if (isPauseMenuOpen)
			{
				Game_Manager.Instance().flurryLevelRestarted(false);
			}
			if (isLevelComplete)
			{
				Game_Manager.Instance().flurryLevelRestarted(true);
			}
			Game_Manager.RestartLevel(Application.loadedLevelName);
		}
		else
		{
			canTrans = false;
			if (isPauseMenuOpen)
			{
				hudWindowManager.ShowRestartMenuPanel(true);
				hudWindowManager.ShowPauseMenuPanel(false, false);
			}
			if (isLevelComplete)
			{
				hudWindowManager.ShowRestartMenuPanel(true);
				hudWindowManager.ShowWinMenuPanel(false, false);
			}
			if (isLevelFailed)
			{
				hudWindowManager.ShowRestartMenuPanel(true);
				hudWindowManager.ShowFailMenuPanel(false, false);
			}
		}
	}

	/// <summary>
	/// Unlocks the next level, then shows the outro after the two named final levels or returns to
	/// the menu otherwise, and saves PlayerPrefs.
	/// </summary>
	public void NextLevel()
	{
		Game_Manager.SetUnlockLevel();
		if (Application.loadedLevelName == "Level_0415" || Application.loadedLevelName == "Level_0415dm")
		{
			Game_Manager.ShowOutro();
		}
		else
		{
			Game_Manager.BackToMenu(Application.loadedLevelName);
		}
		Game_Manager.Instance().GetComponent<CustomCursor>().DisableCursor();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Waits 0.1 seconds, then returns to the menu.
	/// </summary>
	public IEnumerator LevelSelect()
	{
		yield return new WaitForSeconds(0.1f);
		Game_Manager.BackToMenu(Application.loadedLevelName);
	}

	/// <summary>
	/// Below the per-type cap, a free zombie is used first; otherwise the purchase goes through
	/// only if AddSkulls(-1) reports success. At 15 runners nothing is added. The three methods
	/// below follow the same rules.
	/// </summary>
	public void MoreRunner()
	{
		if (Level_Manager.Instance().runner_Amt < maxZombieOnLevel)
		{
			if (Game_Manager.GetFreeZombieResources() > 0)
			{
				SpawnRunner();
				Game_Manager.SetFreeZombieResources(-1);
				InfoPanel();
			}
			else if (Game_Manager.AddSkulls(-1))
			{
				SpawnRunner();
			}
		}
		else
		{
			Debug.Log("Maks runner on level");
		}
	}

	/// <summary>
	/// Adds one zombie of type code 1 and refreshes the shop labels; crawler, gas and sleep below
	/// use codes 2, 3 and 4.
	/// </summary>
	private void SpawnRunner()
	{
		Game_Manager.Instance().flurryZakupRunner();
		Level_Manager.Instance().addZombie(1);
		addRunnerParti.Play(withChildren: true);
		InfoPanel();
	}

	public void MoreCrawler()
	{
		if (Level_Manager.Instance().crawler_Amt < maxZombieOnLevel)
		{
			if (Game_Manager.GetFreeZombieResources() > 0)
			{
				SpawnCrawler();
				Game_Manager.SetFreeZombieResources(-1);
				InfoPanel();
			}
			else if (Game_Manager.AddSkulls(-1))
			{
				SpawnCrawler();
			}
		}
		else
		{
			Debug.Log("Maks Crawler on level");
		}
	}

	private void SpawnCrawler()
	{
		Game_Manager.Instance().flurryZakupCrawler();
		Level_Manager.Instance().addZombie(2);
		addCrawlerParti.Play();
		InfoPanel();
	}

	public void MoreGas()
	{
		if (Level_Manager.Instance().gas_Amt < maxZombieOnLevel)
		{
			if (Game_Manager.GetFreeZombieResources() > 0)
			{
				SpawnGas();
				Game_Manager.SetFreeZombieResources(-1);
				InfoPanel();
			}
			else if (Game_Manager.AddSkulls(-1))
			{
				SpawnGas();
			}
		}
		else
		{
			Debug.Log("Maks Gas on level");
		}
	}

	private void SpawnGas()
	{
		Game_Manager.Instance().flurryZakupGasfat();
		Level_Manager.Instance().addZombie(3);
		addGasParti.Play();
		InfoPanel();
	}

	public void MoreSleep()
	{
		if (Level_Manager.Instance().sleep_Amt < maxZombieOnLevel)
		{
			if (Game_Manager.GetFreeZombieResources() > 0)
			{
				SpawnSleep();
				Game_Manager.SetFreeZombieResources(-1);
				InfoPanel();
			}
			else if (Game_Manager.AddSkulls(-1))
			{
				SpawnSleep();
			}
		}
		else
		{
			Debug.Log("Maks Sleep on level");
		}
	}

	private void SpawnSleep()
	{
		Game_Manager.Instance().flurryZakupSleep();
		Level_Manager.Instance().addZombie(4);
		addSleepParti.Play();
		InfoPanel();
	}

	/// <summary>
	/// Reparents the tutorial under the HUD at scale 300 and z = -15 before showing it.
	/// </summary>
	public void ShowTutorial()
	{
		if (tutorialPanel.gameObject)
		{
			tutorialPanel.gameObject.SetActive(true);
			tutorialPanel.gameObject.transform.parent = base.transform;
			tutorialPanel.transform.localScale = new Vector3(300f, 300f, 0f);
			tutorialPanel.transform.localPosition = new Vector3(0f, 0f, -15f);
			tutorialPanel.ShowTut();
		}
	}

	/// <summary>
	/// Places the stand-by tutorial like ShowTutorial and starts the level-start animation by name.
	/// </summary>
	public void ShowFakeTut()
	{
		if (FAKEtut.gameObject)
		{
			FAKEtut.gameObject.SetActive(true);
			FAKEtut.gameObject.transform.parent = base.transform;
			FAKEtut.transform.localScale = new Vector3(300f, 300f, 0f);
			FAKEtut.transform.localPosition = new Vector3(0f, 0f, -15f);
			StartCoroutine("StartLevelAnim");
			FAKEtut.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Runs only when the player has enough skulls for the current level's cost; it deducts the
	/// cost, raises the level up to 4, grants bonus zombies, then half a second later unpauses,
	/// restores the buttons and shows the next level's price.
	/// </summary>
	private IEnumerator BuyRescuePack()
	{
		if (Game_Manager.GetAllSkulls() >= Game_Manager.GetRescuePackLevelCost(rescuePackLevel))
		{
			Game_Manager.AddSkulls(-Game_Manager.GetRescuePackLevelCost(rescuePackLevel));
			Game_Manager.Instance().flurryZakupRescuePacku();
			if (rescuePackLevel == 4)
			{
				rescuePackLevel = 4;
			}
			else
			{
				rescuePackLevel++;
			}
			InfoPanel();
			Level_Manager.Instance().AddBonusZombies();
			hudWindowManager.ShowRescueMenuPanel(false, true);
			hudWindowManager.rescueMenu.ShowButtons(isOn: false);
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(DelParticle());
			Level_Manager.PauseGame(false);
			InGameButtonsActive(isOn: true);
			hudWindowManager.Awake();
			hudWindowManager.rescueMenu.UpdateRescuePackCost(Game_Manager.GetRescuePackLevelCost(rescuePackLevel));
			Level_Manager.Instance().Strategic(true);
		}
	}

	/// <summary>
	/// Plays all four zombie-add particle effects half a second after the rescue purchase.
	/// </summary>
	private IEnumerator DelParticle()
	{
		yield return new WaitForSeconds(0.5f);
		addCrawlerParti.Play();
		addRunnerParti.Play();
		addGasParti.Play();
		addSleepParti.Play();
	}

	/// <summary>
	/// Declining the rescue pack leads to the fail screen.
	/// </summary>
	public void NoBuyRescuePack()
	{
		StartCoroutine(DelayResu());
	}

	/// <summary>
	/// Hides the rescue menu and opens the fail menu after its 0.5 second close.
	/// </summary>
	private IEnumerator DelayResu()
	{
		showButtonsMenu = false;
		hudWindowManager.ShowRescueMenuPanel(false, false);
		yield return new WaitForSeconds(0.5f);
		LevelFailMenu();
	}

	/// <summary>
	/// Tries to restore restarts only when the count differs from the amount a refill adds; on
	/// success it closes the restart menu and refreshes labels after 0.5 seconds.
	/// </summary>
	private IEnumerator BuyRestarts()
	{
		if (Game_Manager.Instance().restartsCount != Game_Manager.Instance().restartToAdd && Game_Manager.RestoreRestarts())
		{
			hudWindowManager.restartMenu.ExitRestartMenu();
			yield return new WaitForSeconds(0.5f);
			InfoPanel();
			addRestartParti.Play();
		}
	}

	public void BUYUNLIRES()
	{
		StartCoroutine(BuyUnlimitedRestarts());
	}

	/// <summary>
	/// Unlike BuyRestarts, closes the menu and grants unlimited restarts with no precondition.
	/// </summary>
	private IEnumerator BuyUnlimitedRestarts()
	{
		hudWindowManager.restartMenu.ExitRestartMenu();
		Game_Manager.SetUnlimitedRestarts();
		yield return new WaitForSeconds(0.5f);
		InfoPanel();
		addRestartParti.Play();
	}

	/// <summary>
	/// Refreshes every resource label from Game_Manager; with free zombies available the per-zombie
	/// costs and the middle shop panel are hidden and the free count shown instead. Unlimited
	/// restarts swap the restart count for the infinity icon.
	/// </summary>
	public void InfoPanel()
	{
		freeEliminatorLabel.text = Game_Manager.GetFreeEliminatorResources().ToString();
		freeSecondChanceLabel.text = Game_Manager.GetFreeSecondChanceResources().ToString();
		freeZombiesLabel.text = Game_Manager.GetFreeZombieResources().ToString();
		if (Game_Manager.GetFreeZombieResources() > 0)
		{
			ShowZombieCostInShop(isOn: false);
			freeZombieAmt.SetActive(true);
			animShowShopPanelMiddle.gameObject.SetActive(false);
			freeZomLabel.text = Game_Manager.GetFreeZombieResources().ToString();
		}
		else
		{
			ShowZombieCostInShop(isOn: true);
			freeZombieAmt.SetActive(false);
			animShowShopPanelMiddle.gameObject.SetActive(true);
			playerSkullsInGameShop.text = Game_Manager.GetAllSkulls().ToString();
			if (!animShowShopPanelMiddle.gameObject.activeSelf)
			{
				animShowShopPanelMiddle.gameObject.SetActive(true);
				animShowShopPanelMiddle.animation["ShopInGameUp"].speed = 1f;
				animShowShopPanelMiddle.animation.Play("ShopInGameUp");
			}
		}
		playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
		starts.text = Game_Manager.GetAllStars().ToString();
		removeMenu.UpdateCost();
		secondChanse.UpdateCost();
		if (Game_Manager.IsUnlimitedRestarts())
		{
			restartInfinity.SetActive(true);
			restarts.gameObject.SetActive(false);
		}
		else
		{
			restartInfinity.SetActive(false);
			restarts.gameObject.SetActive(true);
			restarts.text = Game_Manager.HowManyRestarts().ToString();
		}
	}

	/// <summary>
	/// Spawns a copy of the skull particle effect, attaches it at particleAddSkullPos and plays it.
	/// </summary>
	public void PlayParticleOnLevelFinish()
	{
		ParticleSystem par = UnityEngine.Object.Instantiate(addSkullParti, base.transform.position, base.transform.rotation) as ParticleSystem;
		par.transform.parent = particleAddSkullPos.transform;
		par.transform.localPosition = Vector3.zero;
		par.Play();
	}

	public void PlayParticleOnRestartBuy()
	{
	}

	public void ZombieSelectBounce()
	{
	}

	public void ChangeModeButtonEnabled(bool b)
	{
	}

	public void ShowAnimStrategicZombie()
	{
	}

	/// <summary>
	/// Shows or hides all four per-type price objects together.
	/// </summary>
	public void ShowZombieCostInShop(bool isOn)
	{
		runnerCost.SetActive(isOn);
		crawlerCost.SetActive(isOn);
		gasCost.SetActive(isOn);
		sleepCost.SetActive(isOn);
	}

	/// <summary>
	/// Opens the pause menu when the application is paused, unless a menu or HUD element is already
	/// up.
	/// </summary>
	private void OnApplicationPause(bool b)
	{
		if (b && !isPauseMenuOpen && !Game_Manager.IsHUDElementEnabled())
		{
			Pause();
		}
	}
}
