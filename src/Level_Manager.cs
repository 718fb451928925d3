/*
 * Runs one level. At Awake it becomes the singleton, builds the audio listener with one effects
 * source and one music source, picks the world's music, counts the brains and copies the
 * configured zombie counts into remaining-count fields. The HUD and other scripts then drive it:
 * SetZombieToSpawn picks a waiting zombie from curZombies, ZombieToSpawn moves it into
 * ListOfActiveZombies, addZombie and AddBonusZombies instantiate more, and freeInputFor hands
 * input and the listener to one zombie. Update copies the in-game timer into min and sec until
 * SetCurrentTime freezes them. LevelComplete then compares that time and the brains left with the
 * level's targets to decide the brain and gold-time results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Level_Manager : MonoBehaviour
{
	/// <summary>
	/// Zombies of each type the level starts with; addZombie refuses any type whose count here is
	/// 0.
	/// </summary>
	public int runner = 0;
	public int crawler = 0;
	public int gas = 0;
	public int sleepWalker = 0;
	/// <summary>
	/// Extra zombies AddBonusZombies adds per type, but only for types whose base count above is
	/// non-zero.
	/// </summary>
	public int bonusRunner = 0;
	public int bonusCrawler = 0;
	public int bonusGas = 0;
	public int bonusSleepWalker = 0;



	public Material strategicLayerBlue;
	public GameObject runnerZombiePrefab;
	public GameObject crawlerZombiePrefab;
	public GameObject gasZombiePrefab;
	public GameObject sleepWalkerZombiePrefab;
	/// <summary>
	/// Mutator counters read by RiskyUpdate; -1 leaves a type out, and other values decide how many
	/// mutator copies are instantiated.
	/// </summary>
	public int mutRunner = -1;
	public int mutCrawler = -1;
	public int mutGas = -1;
	public int mutSleepWalker = -1;


	/// <summary>
	/// Zombies waiting to be spawned; SetZombieToSpawn searches it by name and ZombieToSpawn moves
	/// the chosen one into ListOfActiveZombies.
	/// </summary>
	public List<ZombieObject> curZombies;
	public List<ZombieObject> ListOfActiveZombies;
	public List<ZombieObject> ListOfDeadZombiesOnLevel;
	public List<ZombieObject> ListOfMutatedZombies;
	public List<Machines> ListOfMachines;
	public List<Button_Ground_01> ListOfButtons;
	public List<Bullet> BulletPool;
	/// <summary>
	/// Extra audio sources that SFXPauseRun mutes together with the zombies and machines.
	/// </summary>
	public List<AudioSource> TempAudioPool;
	public List<Machines> ListOfRemoveMachines;
	public ZombieSpawner startPoint;
	public FinishPoint finishPoint;
	public StrategicMode strategicMode;
	public ZombieSpawner spawnPointInfo;
	/// <summary>
	/// Set by SetZombieToSpawn and dereferenced by ZombieToSpawn, so a selection must be made
	/// before spawning.
	/// </summary>
	private ZombieObject curZombieToSpawn;
	private string currentZombieName;
	public Transform curSpawnPoint;
	public List<RespPointStruc> respPoints = new List<RespPointStruc>();
	public WhatWorld whatWorld;

	public bool isRemoveMode = false;
	public bool isResurrectionMode = false;
	public bool isStrategicMode = true;
	public bool LockStrategicX = false;
	public bool LockStrategicY = false;
	public bool cameraPinchZoom = true;
	public bool flurryStats = true;
	public bool isInAppPurchase = false;
	/// <summary>
	/// While true, Update keeps copying the timer into min and sec; SetCurrentTime clears it to
	/// freeze the finishing time.
	/// </summary>
	private bool isCountingTime = true;
	/// <summary>
	/// Starts true and is cleared for good by Update once elapsed time passes the minutes/seconds
	/// target, which stops the right-hand star from being shown.
	/// </summary>
	private bool isTimerMax = true;

	public int allZombiesOnLevel = 0;
	/// <summary>
	/// Target time for the gold-time result, split into minutes and seconds; 1 and 30 mean 90
	/// seconds.
	/// </summary>
	public int minutes = 0;
	public int seconds = 0;
	/// <summary>
	/// Brains not yet collected, lowered by BrainCollected; brainsOnLevelStart keeps the count
	/// found in Awake.
	/// </summary>
	public int brainsOnLevel = 0;
	public int brainsOnLevelStart = 0;
	/// <summary>
	/// Remaining zombies of each type shown by the HUD: seeded from the base counts in Awake,
	/// raised by addZombie and lowered by ZombieToSpawn.
	/// </summary>
	public int runner_Amt;
	public int crawler_Amt;
	public int gas_Amt;
	public int sleep_Amt;

	[HideInInspector] public bool isRunnerParticleLoaded = false;
	[HideInInspector] public bool isCrawlerParticleLoaded = false;
	[HideInInspector] public bool isGasParticleLoaded = false;
	[HideInInspector] public bool isSleepParticleLoaded = false;
	[HideInInspector] public bool isMutatorsOnLevel = false;

	private float tacticalMasterTime;

	public TimerCS timerInGame;

	public AudioListener SoundListener;
	public AudioSource SoundMainSource;
	public AudioSource SoundMusicSource;
	public Sound_Manager soundStruc;




	public GameObject ResurrCircle;
	/// <summary>
	/// Scratch vector filled by setTemporaryVector and read right after by the caller, so each use
	/// must set it before instantiating or positioning anything.
	/// </summary>
	protected Vector3 temporaryVector;

	public SmoothMoves.BoneAnimation refChangeModeAnimation;



	//static instance
	static Level_Manager instance;
	/// <summary>
	/// Returns the cached instance or, failing that, the first Level_Manager found in the scene,
	/// which is null when there is none.
	/// </summary>
	static public Level_Manager Instance()
	{
		if (instance !=null) return (instance);

		instance = FindObjectOfType(typeof(Level_Manager)) as Level_Manager;
		return instance;
	}
	
	void Awake()
	{
		// Assigned here directly, so the Instance() calls later in Awake return this object
		// without a scene search.
		instance = this;

		//OFF ZOOM
		if(!cameraPinchZoom) CameraFollow.Instance().GetComponent<CameraZoom>().isZoomOn = false;

		//Music Manager
		SoundListener = Instantiate(SoundListener,Vector3.zero,Quaternion.identity) as AudioListener;
		// The listener object gets two sources: SoundMainSource for one-shot effects and
		// SoundMusicSource for looping music.
		SoundMainSource = SoundListener.gameObject.AddComponent<AudioSource>();
		SoundMusicSource = SoundListener.gameObject.AddComponent<AudioSource>();
		soundStruc = Sound_Manager.Instance();

		SoundMainSource.volume = 1f;
		SoundMainSource.playOnAwake = false;
		// A pan level of 0 plays effects without 3D positioning, so their loudness doesn't depend
		// on where the listener sits.
		SoundMainSource.panLevel = 0;
		
		//Clear Meta particle dictionary
		Particle_Manager.Instance().metaParticleDictionary.Clear();

		//Count Brains
		brainsOnLevel = GetBrainsOnLevel();
		// The starting brain count is kept for the level-complete panel, because brainsOnLevel is
		// lowered as brains are collected.
		brainsOnLevelStart = brainsOnLevel;

		runner_Amt = runner;
		crawler_Amt = crawler;
		gas_Amt = gas;
		sleep_Amt = sleepWalker;

		// Selects the arcade and strategic playlists for this world: ver1 and ver4 share the
		// World01 clips, ver2 takes World03 and ver3 takes World02.
		switch (whatWorld)
		{
			case WhatWorld.ver1: 
				soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld01;
				soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld01;
				break;
			case WhatWorld.ver2: 
				soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld03;
				soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld03;
				break;
			case WhatWorld.ver3: 
				soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld02;
				soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld02;
				break;
			case WhatWorld.ver4: 
				soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld01;
				soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld01;
				break;
		}

		
		Camera.main.orthographicSize = 100;

		//OFF/ON SFX and run SFX
		if (!Game_Manager.IsOnLevelSFX())
		{
			// With level SFX off, playSFX is cleared and every tracked zombie, machine, pool and
			// main source is muted; otherwise playSFX is set and nothing is muted here.
			Level_Manager.Instance().SFXPause(false);
			Level_Manager.Instance().SFXPauseRun(true);
		}
		else Level_Manager.Instance().SFXPause(true);
		//OFF/ON music
		if (!Game_Manager.IsOnLevelMusic()) Level_Manager.Instance().MusicPause(false);

		setTemporaryVector(-200,-200,0);
		// The resurrection circle is created off-screen at (-200, -200, 0), and only when no
		// ResurrectionMode exists yet.
		if (ResurrectionMode.Instance() ==null) ResurrCircle = Instantiate(ResurrCircle, temporaryVector, Quaternion.identity) as GameObject;
		Game_Manager.Instance().flurryLevelReport();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Type codes 1 to 4 are runner, crawler, gas and sleepwalker. With bonusGas 2 and gas 0,
	/// addZombie returns early both times and nothing is added.
	/// </summary>
	public void AddBonusZombies()
	{
		for (int i = 0; i < bonusRunner; i++)
		{
			addZombie(1);
		}
		for (int i = 0; i < bonusCrawler; i++)
		{
			addZombie(2);
		}
		for (int i = 0; i < bonusGas; i++)
		{
			addZombie(3);
		}
		for (int i = 0; i < bonusSleepWalker; i++)
		{
			addZombie(4);
		}
	}
	
	/// <summary>
	/// Always reselects the single start point: its selection is cleared, then it is handed to the
	/// HUD and the camera and marked selected again.
	/// </summary>
	public void NextSpawnPoint()
	{
		DeselectSpawnPoints();
		
		InGameHUD.Instance().zomSpaw = startPoint;
		CameraFollow.Instance().target = startPoint.centerPoint;
		startPoint.spawnSelected = true;
		spawnPointInfo = startPoint;
	}

	public static void StrategicMode(bool enable)
	{
		Instance().Strategic(enable);
	}
	
	/// <summary>
	/// Ignored when the start point has keyLevel2 set or remove mode is on; otherwise stores the
	/// mode and passes it to the StrategicMode component.
	/// </summary>
	public void Strategic(bool enable)
	{
		if (startPoint.keyLevel2) return;
		if (isRemoveMode) return;
		isStrategicMode = enable;
		strategicMode.StrategicModeStatus(enable);


	}


	public static void PauseGame(bool paused)
	{
		Instance().Pause(paused);
	}
	
	public void StopObjects()
	{
		StopZombies();
		StopMachines();
	}


	
	/// <summary>
	/// Pauses every active and dead zombie that isn't already stopped (isStopered).
	/// </summary>
	public void StopZombies()
	{
		foreach (ZombieObject zo in ListOfActiveZombies) if(!zo.isStopered)zo.pause(); 
		foreach (ZombieObject zo in ListOfDeadZombiesOnLevel) if(!zo.isStopered)zo.pause(); 
		
	}
	
	public void StopMachines()
	{
		foreach(Machines m in ListOfMachines) m.pause();
	}




	/// <summary>
	/// In both directions the in-game timer is only touched once ZombieSpawner.firstRun is cleared,
	/// and zombies and machines are only told to pause outside strategic mode.
	/// </summary>
	public void Pause(bool paused)
	{
		if (paused)
		{
			if (!ZombieSpawner.firstRun) timerInGame.pauseTimer = true;
			if (!isStrategicMode)StopObjects();
		}
		else
		{
			
			if (!ZombieSpawner.firstRun)timerInGame.pauseTimer = false;
			if (!isStrategicMode)StopObjects();
		}
	}
	
	public void DeselectSpawnPoints()
	{
		startPoint.spawnSelected = false;
	}
	
	/// <summary>
	/// Takes the first zombie in curZombies whose zombieName matches and lets it move; with no
	/// match, the previous selection and name stay in place.
	/// </summary>
	public void SetZombieToSpawn(string zombieObjectName)
	{
		foreach (ZombieObject zo in curZombies)
		{
			if (zo.zombieName == zombieObjectName)
			{
				curZombieToSpawn = zo;
				currentZombieName = zombieObjectName;
				curZombieToSpawn.canMove = true;
				break;
			}
		}
	}
	
	/// <summary>
	/// Activates the selected zombie, moves it from curZombies to ListOfActiveZombies and lowers
	/// the remaining count that matches its name; a name other than the four listed changes no
	/// count.
	/// </summary>
	public ZombieObject ZombieToSpawn()
	{
		//move zombie object from curZombies to ListOfActiveZombies
		curZombieToSpawn.gameObject.SetActive(true);
		
		curZombies.Remove(curZombieToSpawn);
		ListOfActiveZombies.Add(curZombieToSpawn);
		if (currentZombieName == "ZombieRunner") runner_Amt--;
		if (currentZombieName == "ZombieCrawler") crawler_Amt--;
		if (currentZombieName == "ZombieSleepwalker") sleep_Amt--;
		if (currentZombieName == "ZombieGas") gas_Amt--;
		InGameHUD.Instance().UpdateZombieStat();
		
		return curZombieToSpawn;
		
		
	}

	public ZombieObject getZombieToSpawn()
	{
		return curZombieToSpawn;
	}
	
	public void removeFromListOfActiveZombies(ZombieObject zo)
	{
		ListOfActiveZombies.Remove(zo);
	}


	
	/// <summary>
	/// First every active zombie with a marker loses input and its marker, its first audio source
	/// goes back to full 3D panning (1) and, in strategic mode, it shows the other-zombie marker.
	/// Then zo, if not null, gets input, its own marker, the listener parented at its position with
	/// z -2.1, and 2D panning (0) on its first source. Passing null only deselects.
	/// </summary>
	public void freeInputFor(ZombieObject zo)
	{
		foreach (ZombieObject zombie in ListOfActiveZombies)
		{
			if(zombie.markerRef)
			{
				zombie.freeInput = false;
				zombie.enableMarker = false;
				zombie.myAudioSources[0].panLevel = 1;
				
				if (Level_Manager.Instance().isStrategicMode && zombie)
				{
					zombie.markerStrategicOtherRef.SetActive(true);
					zombie.markerStrategicRef.SetActive(false);
				}
			}
		}
		
		if (zo != null)
		{
			zo.freeInput = true;
			zo.enableMarker = true;

			SoundListener.transform.parent = zo.transform;
			setTemporaryVector(zo.transform.position.x, zo.transform.position.y, -2.1f);
			SoundListener.transform.position = temporaryVector;
		
			zo.myAudioSources[0].panLevel = 0;
			
			if (Level_Manager.Instance().isStrategicMode)
			{
				zo.markerStrategicOtherRef.SetActive(false);
				zo.markerStrategicRef.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Counts the BrainPoint objects present in the scene at the moment of the call.
	/// </summary>
	public int GetBrainsOnLevel()
	{
		BrainPoint[] brains = FindObjectsOfType(typeof(BrainPoint)) as BrainPoint[];
		return brains.Length;
	}
	
	/// <summary>
	/// Called once per collected brain; LevelComplete treats 0 left as the all-brains result.
	/// </summary>
	public void BrainCollected()
	{
		brainsOnLevel = brainsOnLevel - 1;
		
		InGameHUD.Instance().ShowFullStarLeft();
		InGameHUD.Instance().UpdateBrainsCollected();
	}
	
	/// <summary>
	/// Stops Update from following the timer and freezes min and sec as the finishing time that
	/// LevelComplete uses.
	/// </summary>
	public void SetCurrentTime()
	{
		isCountingTime = false;
		
		min = timerInGame.Min;
		sec = timerInGame.Sec;
	}
	
	/// <summary>
	/// Joins the timer's Min and Sec with a colon as they convert to text; no padding is applied.
	/// </summary>
	public string GetCurrentTime()
	{
		return timerInGame.Min+":"+timerInGame.Sec;
	}
	
	float min;
	float sec;
	float hundredths;
	float bonusTime;
	[HideInInspector] public bool isBrainMax = false;
	[HideInInspector] public bool isGoldTime = false;
	float strategicTime;
	
	/// <summary>
	/// Decides the brain and gold-time results and hands them to the HUD and the stats report. Gold
	/// time holds when the finishing time is no later than the target.
	/// </summary>
	public void LevelComplete()
	{


		hundredths = float.Parse(timerInGame.timer.ToString("0.00"));



		//BRAINS MAX
		if (brainsOnLevel == 0)
		{
			isBrainMax = true;

		}
		else
		{
			isBrainMax = false;

		}
		
		//GOLD TIME
		float etalonTime = minutes * 60 + seconds;
		float levelTime = (min * 60) + sec;
		
		
		if (etalonTime < levelTime)
		{
			isGoldTime = false;

		}
		else 
		{
			// Bonus is the spare seconds times 100 plus the two-place timer value times 100: a 120
			// s target, a 105 s finish and a timer reading of 0.37 give 1500 + 37 = 1537. On a
			// miss, bonusTime keeps its earlier value.
			float bS = (etalonTime - levelTime) *100;	
			hundredths = hundredths*100;
			bonusTime = bS + hundredths;


			isGoldTime = true;
		}
		InGameHUD.Instance().LevelCompletePanel(isBrainMax,isGoldTime,min,sec,bonusTime,brainsOnLevel,brainsOnLevelStart);

		
		Game_Manager.Instance().flurryLevelFinished(isGoldTime,isBrainMax);
	}

	/// <summary>
	/// Returns the reciprocal of the target in seconds, 1/90 for 1:30; with a 0:00 target, the
	/// float division yields infinity.
	/// </summary>
	public float GetAllSeconds()
	{
		float s = minutes * 60 + seconds;
		return (1/s);
	}
	
	/// <summary>
	/// Each frame it follows the timer unless frozen, shows the right star while the timer runs and
	/// the target isn't exceeded, and restarts the level when R is pressed.
	/// </summary>
	void Update()
	{
		if (isCountingTime)
		{
			min = timerInGame.Min;
			sec = timerInGame.Sec;

		}
		if ((!timerInGame.pauseTimer) && isTimerMax )
		{
			InGameHUD.Instance().ShowFullStarRight();
		}

		if ((minutes * 60 + seconds < (min * 60) + sec) && isTimerMax) isTimerMax = false;

		if (Input.GetKeyDown(KeyCode.R)) Game_Manager.RestartLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// Mutators spawn at (0, 0, -2.1). A runner counter of 0 or 1 spawns one runner and is
	/// incremented, and reaching 1 re-enters the method, so 0 gives two runners and ends at 2. The
	/// crawler, gas and sleepwalker branches need exactly 1 and end at 2 after one spawn.
	/// </summary>
	public void RiskyUpdate()
	{
		if(isMutatorsOnLevel)
		{
			if(mutRunner <= 1 && mutRunner > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject go = (GameObject)Instantiate(runnerZombiePrefab, temporaryVector, Quaternion.identity);
				go.transform.GetComponent<ZombieObject>().isMutator = true;
				mutRunner++;
				if(mutRunner == 1)RiskyUpdate();
			}
			if(mutCrawler == 1 && mutCrawler > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject  go = (GameObject)Instantiate(crawlerZombiePrefab, temporaryVector, Quaternion.identity);
				go.transform.GetComponent<ZombieObject>().isMutator = true;
				mutCrawler++;
				if(mutCrawler == 1)RiskyUpdate();
			}
			if(mutGas == 1 && mutGas > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject  go = (GameObject)Instantiate(gasZombiePrefab, temporaryVector, Quaternion.identity);
				go.transform.GetComponent<ZombieObject>().isMutator = true;
				mutGas++;
				if(mutGas == 1)RiskyUpdate();
			}
			if(mutSleepWalker == 1 && mutSleepWalker > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject  go = (GameObject)Instantiate(sleepWalkerZombiePrefab, temporaryVector, Quaternion.identity);
				go.transform.GetComponent<ZombieObject>().isMutator = true;
				mutSleepWalker++;
				if(mutSleepWalker == 1)RiskyUpdate();
			}
		}
	}

	#region audio

	/// <summary>
	/// Flips the global AudioListener pause, which affects every source in the scene.
	/// </summary>
	public void SoundPause()
	{
		if (AudioListener.pause == true) AudioListener.pause = false;
		else AudioListener.pause = true;
	}

	/// <summary>
	/// true unmutes the music source and clears Sound_Manager.playMusic; false mutes it and sets
	/// playMusic.
	/// </summary>
	public void MusicPause(bool isOn)
	{
		if (isOn)
		{
			soundStruc.playMusic = false;
			SoundMusicSource.mute = false;
		} 
		else 
		{
			soundStruc.playMusic = true;
			SoundMusicSource.mute = true;
		}
	}



	public void SFXPause(bool isOn)
	{


		soundStruc.playSFX = isOn;
	}

	/// <summary>
	/// Covers every source on active and dead zombies, machine sources that exist, the temporary
	/// pool and the main effects source; the music source is left untouched.
	/// </summary>
	public void SFXPauseRun(bool mute)
	{
		foreach (ZombieObject zo in ListOfActiveZombies) foreach (AudioSource asc in zo.myAudioSources) asc.mute = mute;
		foreach (ZombieObject zo in ListOfDeadZombiesOnLevel) foreach (AudioSource asc in zo.myAudioSources) asc.mute = mute;


		foreach (Machines m in ListOfMachines)		{
			if (m.myAudioSource != null)
			{
				m.myAudioSource.mute = mute;
			}
		}

		foreach (AudioSource asc in TempAudioPool) asc.mute = mute;

		SoundMainSource.mute = mute;
	}

	/// <summary>
	/// Replacing the clip on the shared main source cuts off any effect still playing on it.
	/// </summary>
	public void PlayOneClip(AudioClip clip)
	{
		SoundMainSource.clip = clip;
		SoundMainSource.loop = false;
		SoundMainSource.volume = Sound_Manager.Instance().SfxVolume;
		SoundMainSource.Play();
	}

	
	public void PlayMusicClip(AudioClip clip)
	{
		SoundMusicSource.volume = Sound_Manager.Instance().MusicVolume;
		SoundMusicSource.clip = clip;
		SoundMusicSource.loop = true;
		SoundMusicSource.Play();
	}

	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1 can
	/// be picked; the array must not be empty.
	/// </summary>
	public void PlayMusicClip(AudioClip[] clips)
	{
		SoundMusicSource.volume = Sound_Manager.Instance().MusicVolume;
		SoundMusicSource.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
		SoundMusicSource.loop = true;
		SoundMusicSource.Play();
	}

	/// <summary>
	/// Makes the same random looping choice but starts playback after delay seconds.
	/// </summary>
	public void PlayDelayedMusicClip(AudioClip[] clips, float delay)
	{
		SoundMusicSource.volume = Sound_Manager.Instance().MusicVolume;
		SoundMusicSource.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
		SoundMusicSource.loop = true;
		SoundMusicSource.PlayDelayed(delay);
	}

	public void PlayOneClip(AudioClip[] clips)
	{
		SoundMainSource.volume = Sound_Manager.Instance().SfxVolume;
		SoundMainSource.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
		SoundMainSource.loop = false;
		SoundMainSource.Play();
	}

	public void StopClip()
	{
		SoundMusicSource.Stop();
	}

	/// <summary>
	/// Matches by clip name on the main effects source, so a different clip with the same name also
	/// counts as playing.
	/// </summary>
	public bool isClipPlaying(AudioClip clip)
	{
		if (SoundMainSource.isPlaying && SoundMainSource.clip.name == clip.name) return true;
		return false;
	}
	#endregion

	#region zombies

	/// <summary>
	/// Instantiates one zombie of the given code at z -1000 and raises its remaining count, unless
	/// the level's base count for that type is 0. The HUD is refreshed afterwards, even for a code
	/// outside 1 to 4, which creates nothing.
	/// </summary>
	public void addZombie(int type)
	{
		if(type == 1 && runner == 0) return;
		if(type == 2 && crawler == 0) return;
		if(type == 3 && gas == 0) return;
		if(type == 4 && sleepWalker == 0)return;
		setTemporaryVector(0,0,-1000);
		switch(type)
		{
			case 1:  
				GameObject zombie = (GameObject)Instantiate(runnerZombiePrefab, temporaryVector, Quaternion.identity); 
				runner_Amt++;
				break;
			case 2:  
				zombie = (GameObject)Instantiate(crawlerZombiePrefab, temporaryVector, Quaternion.identity);
				crawler_Amt++;
				break;
			case 3:  
				zombie = (GameObject)Instantiate(gasZombiePrefab, temporaryVector, Quaternion.identity);
				gas_Amt++;
				break;
			case 4:  
				zombie = (GameObject)Instantiate(sleepWalkerZombiePrefab, temporaryVector, Quaternion.identity);
				sleep_Amt++;
				break;
		}
		InGameHUD.Instance().UpdateZombieStat();
	}
	#endregion


	/// <summary>
	/// Overwrites the shared scratch vector; the next call replaces it, so callers must use it
	/// immediately.
	/// </summary>
	public void setTemporaryVector(float x, float y, float z)
	{
		temporaryVector.x = x;
		temporaryVector.y = y;
		temporaryVector.z = z;
	}
	/// <summary>
	/// Sets the scratch vector to baseV shifted by the offsets; base (1,2,3) with offsets (0,0,-2)
	/// gives (1,2,1).
	/// </summary>
	public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
	{
		temporaryVector = baseV;
		temporaryVector.x = temporaryVector.x + x;
		temporaryVector.y = temporaryVector.y + y;
		temporaryVector.z = temporaryVector.z + z;
	}
}
