/*
 * Runs each frame to drive a level with either a gamepad or mouse and keyboard, using
 * Level_Manager, InGameHUD and Game_Manager singletons. Start shows the Mac or PC control panel by
 * platform and builds the spawnable-type list. After 0.2 s it reads the default spawn side. Update
 * shows or hides gamepad hint panels, cycles and spawns zombie types from the choose panel, and
 * switches the followed zombie. It also sets the speed-up time scale, swaps the on-screen button
 * sets and maps gamepad buttons on the pause, complete and failed screens. Two timed coroutines
 * reopen the canLet and canClickXboxControls gates that Update checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Xbox_pad : MonoBehaviour
{
	/// <summary>
	/// Type strings ("runner", "crawler", "gas", "sleep") that the shoulder buttons cycle through.
	/// Start fills the list from the runner/crawler/gas/sleepWalker fields, and SelectNextZombie
	/// rebuilds it from the *_Amt counts.
	/// </summary>
	public List <string> ZombieToSpawn = new List <string>();

	private int zombieOnLevel;

	/// <summary>
	/// Position in ZombieToSpawn of the type picked in the choose panel. It is kept between calls,
	/// so it can point past the end after the list shrinks.
	/// </summary>
	private int spawnChoiceIndex;
	/// <summary>
	/// Mouse-and-keyboard buttons that ChangeButtonsToXbox hides in gamepad mode. The xbox*
	/// transforms below are shown in their place.
	/// </summary>
	public Transform pauseButton01;
	public Transform pauseButton02;
	public Transform pauseButton03;
	public Transform finishButton01;
	public Transform finishButton02;
	public Transform failedButton01;
	public Transform failedButton02;
	public Transform controlsButton;
	public Transform optionsButton;
	public Transform xboxPause;
	public Transform xboxFinish;
	public Transform xboxFailed;
	public Transform xboxControls;
	public Transform xboxOptions;

	public GameObject controlMac;
	public GameObject controlPC;
	public GameObject controlXbox;

	/// <summary>
	/// Either controlMac or controlPC, set in Start before its first yield. Update swaps this panel
	/// with controlXbox.
	/// </summary>
	private GameObject curPC;
	private static Xbox_pad instance;

	/// <summary>
	/// Set once in Start from the level's default start. They decide which trigger may spawn, and
	/// both triggers do nothing until they are set.
	/// </summary>
	bool defRightSpawn;
	bool defLeftSpawn;
	bool defBothSpawn;

	bool isXboxController;
	bool isMouseAnfKey;
	/// <summary>
	/// SelectNextZombie compares list entries against matching literals, so these strings must stay
	/// in step with them.
	/// </summary>
	private string runnerType = "runner";
	private string crawlerType = "crawler";
	private string gasType = "gas";
	private string sleepType = "sleep";

	/// <summary>
	/// Lets one spawn through, then blocks further spawns from a held trigger until Delay reopens
	/// it 1 s later. SelectNextZombie also reopens it.
	/// </summary>
	public bool canLet = true;

	int typesLeft;

	/// <summary>
	/// False until 0.9 s after the level ends; it guards the complete and failed screen buttons.
	/// canShowXboxControls makes sure DelayXboxPad starts only once.
	/// </summary>
	private	bool canClickXboxControls;
	private bool canShowXboxControls = true;
	
	/// <summary>
	/// Returns the cached instance, or finds one in the scene. While none exists it returns null
	/// and searches again on every call.
	/// </summary>
	public static Xbox_pad Instance()
	{
		if (instance != null)
			return instance;

		instance = FindObjectOfType(typeof(Xbox_pad)) as Xbox_pad;

		return instance;
	}
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// Start runs as a coroutine. Everything up to the first yield runs before the first
		// Update, so curPC is set before Update reads it.
		if(Application.platform == RuntimePlatform.OSXPlayer)
		{
			controlMac.SetActive(true);
			controlPC.SetActive(false);
			curPC = controlMac;
		}
		else
		{
			controlMac.SetActive(false);
			controlPC.SetActive(true);
			curPC = controlPC;
		}
		
		// Uses the level's configured counts, not the remaining *_Amt counts, so every type the
		// level has is listed in the fixed order runner, crawler, gas, sleep.
		if(Level_Manager.Instance().runner > 0)
		{
			ZombieToSpawn.Add(runnerType);
		}

		if(Level_Manager.Instance().crawler > 0)
		{
			ZombieToSpawn.Add(crawlerType);
		}

		if(Level_Manager.Instance().gas > 0)
		{
			ZombieToSpawn.Add(gasType);
		}
		
		if(Level_Manager.Instance().sleepWalker > 0)
		{
			ZombieToSpawn.Add(sleepType);
		}
		
		// All three def*Spawn flags stay false for these 0.2 s, so no trigger spawn can happen
		// yet.
		yield return new WaitForSeconds(.2f);
		
		// defaultStart holds one value, so exactly one of these three flags gets set.
		if(Level_Manager.Instance().startPoint.defaultStart == ZombieSpawner.dir.BOTH)
		{
			defBothSpawn = true;
		}
		
		if(Level_Manager.Instance().startPoint.defaultStart == ZombieSpawner.dir.RIGHT)
		{
			defRightSpawn = true;
		}
		
		if(Level_Manager.Instance().startPoint.defaultStart == ZombieSpawner.dir.LEFT)
		{
			defLeftSpawn = true;
		}
	}

	/// <summary>
	/// Counts zombie types that still have a remaining amount above zero. For example, runner_Amt
	/// 2, gas_Amt 1 and the others 0 gives 2, so it returns true. Update uses it to show the swap
	/// hint in the choose panel.
	/// </summary>
	public bool IsSelectZombieMulti()
	{
		typesLeft = 0;

		if(Level_Manager.Instance().runner_Amt > 0)
		{
			typesLeft ++;
		}

		if(Level_Manager.Instance().crawler_Amt > 0)
		{
			typesLeft ++;
		}

		if(Level_Manager.Instance().gas_Amt > 0)
		{
			typesLeft ++;
		}

		if(Level_Manager.Instance().sleep_Amt > 0)
		{
			typesLeft ++;
		}

		if(typesLeft > 1)
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Index into the non-neutral list that ChangeZombie rebuilds on every call. It persists
	/// between calls, so it may point past the end of a shorter list.
	/// </summary>
	private int activeZombieIndex;
	// Update is called once per frame
	void Update ()
	{

		// Applies only with a gamepad, the pause menu closed, strategic mode on and the HUD
		// disabled. The strategy hint is shown only while the zombie panel is closed, and the
		// select hint only while it is open. In any other state, both hints are switched off every
		// frame.
		if(Game_Manager.isXboxController() && InGameHUD.Instance().isPauseMenuOpen == false && Level_Manager.Instance().isStrategicMode && !Game_Manager.isHUDEnabled)
		{
			if(!InGameHUD.Instance().EnableXboxPadInfoStrat() && !InGameHUD.Instance().isZombiePanelOpen)
			{
				InGameHUD.Instance().EnableXboxPadInfoStrat(true);
			}
			else if(InGameHUD.Instance().isZombiePanelOpen && InGameHUD.Instance().EnableXboxPadInfoStrat())
			{
				InGameHUD.Instance().EnableXboxPadInfoStrat(false);
			}

			if(InGameHUD.Instance().isZombiePanelOpen && InGameHUD.Instance().EnableXboxPadInfoSelectZombie() == false)
			{
				InGameHUD.Instance().EnableXboxPadInfoSelectZombie(true);
			}
			else if(InGameHUD.Instance().EnableXboxPadInfoSelectZombie() && !InGameHUD.Instance().isZombiePanelOpen)
			{
				InGameHUD.Instance().EnableXboxPadInfoSelectZombie(false);
			}

			// The change-mode hint needs at least one active zombie, and the swap hint needs two
			// or more. Each is set only while the strategy hint is showing.
			if(InGameHUD.Instance().EnableXboxPadInfoStrat() && Level_Manager.Instance().ListOfActiveZombies.Count == 0)
			{
				InGameHUD.Instance().uiXboxChangeMode.SetActive(false);
			}
			else if(InGameHUD.Instance().EnableXboxPadInfoStrat())
			{
				InGameHUD.Instance().uiXboxChangeMode.SetActive(true);
			}

			if(InGameHUD.Instance().EnableXboxPadInfoStrat() && Level_Manager.Instance().ListOfActiveZombies.Count >= 2)
			{
				InGameHUD.Instance().uiXboxStratSwapZombie.SetActive(true);
			}
			else if(InGameHUD.Instance().EnableXboxPadInfoStrat())
			{
				InGameHUD.Instance().uiXboxStratSwapZombie.SetActive(false);
			}

			if(InGameHUD.Instance().EnableXboxPadInfoSelectZombie() && IsSelectZombieMulti())
			{
				InGameHUD.Instance().uiXboxSelectSwapZombie.SetActive(true);
			}
			else if(InGameHUD.Instance().EnableXboxPadInfoSelectZombie())
			{
				InGameHUD.Instance().uiXboxSelectSwapZombie.SetActive(false);
			}
		}
		else
		{
			InGameHUD.Instance().EnableXboxPadInfoStrat(false);
			InGameHUD.Instance().EnableXboxPadInfoSelectZombie(false);
		}

		
		//zombie select
		if(InGameHUD.Instance().isZombiePanelOpen)
		{
			if(!Game_Manager.isHUDEnabled)
			{
				// While the choose panel is open, the shoulder buttons cycle the zombie type to
				// spawn. With the panel closed, the same buttons switch the followed zombie
				// further down.
				if(Input.GetButtonDown ("ChangeZombieRight"))
				{
					SelectNextZombie(true);
				}
				
				if(Input.GetButtonDown ("ChangeZombieLeft"))
				{	
					SelectNextZombie(false);
				}

				if(Input.GetButtonDown("SpeedUp"))
				{
					InGameHUD.Instance().CloseZombieChoosePanel();
				}
				
				// A spawn needs at least one zombie in curZombies and a selected zombie. A trigger
				// counts as pressed once its axis is above 0.0001, and its side must match the
				// default start. If both triggers are held, the right one runs first and clears
				// canLet, so only one spawn happens.
				if(Level_Manager.Instance().curZombies.Count > 0 && InGameHUD.Instance().isZombieSelected)
				{
					if(Input.GetAxis("TriggerRight") > .0001f)
					{
						if(defRightSpawn || defBothSpawn)
						{
							if(canLet == true)
							{
								InGameHUD.Instance().SpawnRightDir();
								InGameHUD.Instance().isZombieSelected = false;
								canLet = false;
								StartCoroutine(Delay());
							}
						}
					}
					
					if(Input.GetAxis("TriggerLeft") > .0001f)
					{
						if(defLeftSpawn || defBothSpawn)
						{
							if(canLet == true)
							{
								InGameHUD.Instance().SpawnLeftDir();
								InGameHUD.Instance().isZombieSelected = false;
								canLet = false;
								StartCoroutine(Delay());
							}
						}
					}
				}
			}
		}
		
			
		// Outside strategic mode, the right trigger sets time to 1.6x speed. Only a reading of
		// exactly 0 restores 1x, so a reading between 0 and 0.0001 leaves the current scale as it
		// is.
		if(!Level_Manager.Instance().isStrategicMode && !Game_Manager.isHUDEnabled && Game_Manager.isXboxController())
		{
			if(Input.GetAxis("TriggerRight") > .0001f)
			{
				Time.timeScale = 1.6f;
			}

			if(Input.GetAxis("TriggerRight") == 0)
			{
				Time.timeScale = 1f;
			}
		}
		

		if(!InGameHUD.Instance().isZombiePanelOpen)
		{
			if(Level_Manager.Instance().strategicMode != null && Level_Manager.Instance().ListOfActiveZombies.Count > 0 && !Game_Manager.isHUDEnabled)
			{
				if(Input.GetButtonDown ("ChangeZombieRight"))
				{
					ChangeZombie(true);
				}
				
				if(Input.GetButtonDown ("ChangeZombieLeft"))
				{	
					ChangeZombie(false);
				}
			}	
		}
			
		// The getter reports true while the mouse buttons are showing. Each branch therefore calls
		// the setter only when the mode and the visible button set disagree.
		if(Game_Manager.isXboxController() && ChangeButtonsToXbox())
		{
			ChangeButtonsToXbox(true);
		}
		if(!Game_Manager.isXboxController() && !ChangeButtonsToXbox())
		{
			ChangeButtonsToXbox(false);
		}
		
		
		if(Game_Manager.isXboxController())
		{
			// With the pause menu open, StrategicMode returns to the menu and XboxX restarts the
			// level.
			if(InGameHUD.Instance().isPauseMenuOpen)
			{
				if(Input.GetButtonDown("StrategicMode"))
				{
					Game_Manager.BackToMenu(Application.loadedLevelName);
				}
				
				if(Input.GetButtonDown("XboxX"))
				{
					Game_Manager.RestartLevel(Application.loadedLevelName);
				}		
			}
			
			// On the complete screen, Jump loads the next level, XboxX restarts, SpeedUp returns
			// to the menu and StrategicMode only logs. On the failed screen, SpeedUp returns to
			// the menu and Jump restarts.
			if(InGameHUD.Instance().isLevelComplete && canClickXboxControls)
			{
				if(Input.GetButtonDown("StrategicMode"))
				{
					Debug.Log("LeaderBoard");
				}
				
				if(Input.GetButtonDown("XboxX"))
				{
					Game_Manager.RestartLevel(Application.loadedLevelName);
				}
				
				if(Input.GetButtonDown("SpeedUp"))
				{
					Game_Manager.BackToMenu(Application.loadedLevelName);
				}
				
				if(Input.GetButtonDown("Jump"))
				{
					InGameHUD.Instance().NextLevel();
				}
			}
			
			
			if(InGameHUD.Instance().isLevelFailed && canClickXboxControls)
			{
				if(Input.GetButtonDown("SpeedUp"))
				{
					Game_Manager.BackToMenu(Application.loadedLevelName);
				}
				
				if(Input.GetButtonDown("Jump"))
				{
					Game_Manager.RestartLevel(Application.loadedLevelName);
				}
			}
		}
		
		// The activeSelf checks make each swap happen once, on the frame the input mode changes.
		if(Game_Manager.isXboxController() && !controlXbox.activeSelf)
		{
			controlXbox.SetActive(true);
			curPC.SetActive(false);
		}
		if(!Game_Manager.isXboxController() && !curPC.activeSelf)
		{
			controlXbox.SetActive(false);
			curPC.SetActive(true);
		}

		// The first frame the level ends, this starts the 0.9 s timer. Clearing the flag stops
		// later frames from starting it again.
		if(InGameHUD.Instance().isLevelComplete || InGameHUD.Instance().isLevelFailed)
		{
			if(canShowXboxControls)
			{
				StartCoroutine(DelayXboxPad());
				canShowXboxControls = false;
			}
		}

	}

	IEnumerator DelayXboxPad()
	{
		yield return new WaitForSeconds(.9f);
		canClickXboxControls = true;
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1f);
		canLet = true;
	}

	/// <summary>
	/// Passing true hides the nine mouse buttons and shows the five xbox objects; passing false
	/// does the reverse.
	/// </summary>
	public void ChangeButtonsToXbox(bool b)
	{
		pauseButton01.gameObject.SetActive(!b);
		pauseButton02.gameObject.SetActive(!b);
		pauseButton03.gameObject.SetActive(!b);
		finishButton01.gameObject.SetActive(!b);
		finishButton02.gameObject.SetActive(!b);
		failedButton01.gameObject.SetActive(!b);
		failedButton02.gameObject.SetActive(!b);
		controlsButton.gameObject.SetActive(!b);
		optionsButton.gameObject.SetActive(!b);

		xboxPause.gameObject.SetActive(b);
		xboxFinish.gameObject.SetActive(b);
		xboxFailed.gameObject.SetActive(b);
		xboxControls.gameObject.SetActive(b);
		xboxOptions.gameObject.SetActive(b);
	}

	/// <summary>
	/// Reads only pauseButton01, on the assumption that every button in the set shares its state.
	/// </summary>
	public bool ChangeButtonsToXbox()
	{
		return pauseButton01.gameObject.activeSelf;
	}

	/// <summary>
	/// Moves the camera and input to the next or previous non-neutral active zombie, wrapping
	/// around; going back from past the end of a list that shrank picks its last zombie. If the
	/// list is empty the index wraps to -1 going back.
	/// </summary>
	void ChangeZombie(bool forward)
	{
		// Rebuilt from ListOfActiveZombies without the neutral ones, so the index follows this
		// filtered order. For example, with [A neutral, B, C], zom is [B, C]. Going forward from
		// index 1 gives 2, which wraps to 0 and picks B.
		List <ZombieObject> zom = new List<ZombieObject>();
		zom.Clear();

		for(int i = 0; i < Level_Manager.Instance().ListOfActiveZombies.Count; i ++)
		{
			if(!Level_Manager.Instance().ListOfActiveZombies[i].isZombieNeutral)
			{
				zom.Add(Level_Manager.Instance().ListOfActiveZombies[i]);
			}
		}

		if(forward)
		{
			activeZombieIndex ++;
			
			if(activeZombieIndex >= zom.Count)
			{
				activeZombieIndex = 0;
			}
		}
		
		if(!forward)
		{
			activeZombieIndex --;
			
			if(activeZombieIndex < 0 || activeZombieIndex >= zom.Count)
			{
				activeZombieIndex = zom.Count - 1;
			}
		}
		
		
		ZombieObject toActivate = new ZombieObject();

		if(zom.Count != 0)
		{
			toActivate = zom[activeZombieIndex];
		}
		
		// If IS_CRASHED_ALL is true for the chosen object, the camera, input and sound stay
		// unchanged.
		if(toActivate.IS_CRASHED_ALL())
			return;
		
		if(toActivate != null)
		{
			// Points the camera at the new zombie and hands it input, then plays a select sound by
			// zombieName. Names other than these four play no sound.
			CameraFollow.Instance().target = toActivate.transform;
			Level_Manager.Instance().freeInputFor(toActivate);
			
			switch(toActivate.zombieName)
			{
			case "ZombieRunner":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectRunner);
				break;
			case "ZombieCrawler":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectCrawler);
				break;
			case "ZombieGas":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectGas);
				break;	
			case "ZombieSleepwalker":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectSleepwalker);
				break;	
			}
		}
	}

	void SelectNextZombie(bool forward)
	{
		// Reopens the spawn gate, so a newly chosen type can spawn without waiting for Delay.
		canLet = true;
		ZombieToSpawn.Clear();

		if(Level_Manager.Instance().runner_Amt == 0 && ZombieToSpawn.Contains(runnerType))
		{
			ZombieToSpawn.Remove(runnerType);
		}

		if(Level_Manager.Instance().crawler_Amt == 0 && ZombieToSpawn.Contains(crawlerType))
		{
			ZombieToSpawn.Remove(crawlerType);
		}

		if(Level_Manager.Instance().gas_Amt == 0 && ZombieToSpawn.Contains(gasType))
		{
			ZombieToSpawn.Remove(gasType);
		}
		
		if(Level_Manager.Instance().sleep_Amt == 0 && ZombieToSpawn.Contains(sleepType))
		{
			ZombieToSpawn.Remove(sleepType);
		}
		
		// Rebuilds the list in the fixed order runner, crawler, gas, sleep, leaving out types
		// whose remaining amount is 0. For example, once runners run out the list is [crawler,
		// gas], and going forward from 1 wraps to 0, which picks crawler.
		if(Level_Manager.Instance().runner_Amt > 0 )
		{
			ZombieToSpawn.Add(runnerType);
		}
		
		if(Level_Manager.Instance().crawler_Amt > 0)
		{
			ZombieToSpawn.Add(crawlerType);
		}
		
		if(Level_Manager.Instance().gas_Amt > 0)
		{
			ZombieToSpawn.Add(gasType);
		}
		
		if(Level_Manager.Instance().sleep_Amt > 0)
		{
			ZombieToSpawn.Add(sleepType);
		}



		if(forward)
		{
			spawnChoiceIndex ++;
			if(spawnChoiceIndex >= ZombieToSpawn.Count)
			{
				spawnChoiceIndex = 0;
			}
		}
		else
		{
			spawnChoiceIndex --;
			// Also resets an index left past the end after a type has run out, for example an index
			// of 3 with only two types left becomes 1.
			if(spawnChoiceIndex < 0 || spawnChoiceIndex >= ZombieToSpawn.Count)
			{
				spawnChoiceIndex = ZombieToSpawn.Count - 1;
			}
		}



		// Each check tests the amount before indexing. If the list is empty, every amount is at
		// most 0, so the index (0 or -1 by then) is never read.
		if(Level_Manager.Instance().runner_Amt > 0 && ZombieToSpawn[spawnChoiceIndex] == "runner")
		{
			InGameHUD.Instance().SetZombieRunner();
		}

		if(Level_Manager.Instance().crawler_Amt > 0 && ZombieToSpawn[spawnChoiceIndex] == "crawler")
		{
			InGameHUD.Instance().SetZombieCrawler();
		}

		if(Level_Manager.Instance().gas_Amt > 0 && ZombieToSpawn[spawnChoiceIndex] == "gas")
		{
			InGameHUD.Instance().SetZombieGas();
		}

		if(Level_Manager.Instance().sleep_Amt > 0 && ZombieToSpawn[spawnChoiceIndex] == "sleep")
		{
			InGameHUD.Instance().SetZombieSleepWalker();
		}
	}
}
