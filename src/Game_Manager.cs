/*
 * Keeps one profile's wallet, restart energy, settings and level results in PlayerPrefs, under
 * keys that end in a profile suffix, and routes scene loads through cutscenes or the Loading
 * scene. Many public static methods get the manager through Instance() and pass the call to an
 * instance method whose name starts with an underscore. _ActivateGameManager has to run first,
 * because it fixes the suffix, loads the cached counters and resumes the restart timer. Restarts
 * come back one every waitTime minutes up to restartToAdd. Update drives this while a deadline is
 * set, and CheckIsRestartsOn catches up after a resume. The analytics helpers build event
 * parameters from the same state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

/// <summary>
/// The static methods work without a reference to the component because each one goes through
/// Instance(). After activation the object survives scene loads, so the counters and flags kept
/// here last across levels and menus.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Chooses the key suffix that _ActivateGameManager sets. SetProfileName only changes this
    /// enum, so a new profile takes effect at the next activation.
    /// </summary>
    public whatProfile whatProfile;

    public bool isRestartUnlimited = false;

    /// <summary>
    /// isWin80 and isWin81 are read only by IsShopEnabled, which decides on them without looking at
    /// isShopEnabled.
    /// </summary>
    public bool isWin80 = false;
    public bool isWin81 = false;
    public bool isFreeToPlay = false;

    /// <summary>
    /// Awake, the fallback in Instance() and _ActivateGameManager all write this field, so the last
    /// of them to run decides which manager the static methods use.
    /// </summary>
    public static Game_Manager instance;

    /// <summary>
    /// In-memory copy of the "playerRestarts" key plus the suffix. Activation overwrites it, and a
    /// profile with no saved value starts at restartToAdd.
    /// </summary>
    public int restartsCount = 5;
    
    /// <summary>
    /// Null until _ActivateGameManager sets it. C# treats a null string as empty when
    /// concatenating, so any key built before activation has no profile suffix and is shared by no
    /// profile.
    /// </summary>
    private string profileName;
 
    /// <summary>
    /// These wallet fields mirror their PlayerPrefs keys. The skull, star and free-resource getters
    /// read the keys rather than these fields, so any change to a field has to be written to its
    /// key as well.
    /// </summary>
    public int playerSkulls = 0;
    public int playerStars = 0;
    public int playerFreeZombieResources = 0;
    public int playerFreeEliminatorResources = 0;
	public int playerFreeSecondChanceResources = 0;

    public bool isShopEnabled = true;
    
	public bool isSteamVer = true;
	
    /// <summary>
    /// Skulls given for each bonus star (brain max or gold time) in _SetStarsStatus. The first
    /// completion of a level always gives one skull.
    /// </summary>
    public int pointsForStar = 1;
    public int skipLevelCost = 15;
    public int restartPackCost = 15;
    public int unlimitedRestartCost = 164;
    public int oneZombieCost = 1;
    /// <summary>
    /// Serves as both the cap that timed regeneration fills up to and the starting count for a new
    /// profile. _RestoreRestarts also resets to this value.
    /// </summary>
    public int restartToAdd = 5;
    public int removeMachineCost = 5;
    public int unlockLevel02Cost = 30;
    public int unlockLevel03Cost = 50;
    public int unlockLevel04Cost = 70;
    /// <summary>
    /// GetRescuePackLevelCost indexes this array directly, so an index outside what the Inspector
    /// fills throws IndexOutOfRangeException.
    /// </summary>
    public int[] rescuePackLevelsCost;

    public bool isSFXOn = true;
    public bool isMusicOn = true;
	
	public GameObject loadingScreen;
    
    public string levelToLoad;

    /// <summary>
    /// Holds the world digit that _BackToMenu takes from the level just left, for the menu to read
    /// through GetBackToMenu.
    /// </summary>
    public int backToMenu = 0;

    /// <summary>
    /// Running level number across worlds, worked out in _BackToMenu as 15 levels per world.
    /// </summary>
    public int lastLevelNum = 0;

    public bool isDebug = false;

    public bool isInDarkMode = false;

    [HideInInspector]
    public bool isDeadZombie = false;

    public int lastStars;
    public string lastLevelName;

    /// <summary>
    /// Given in minutes, because every use passes it to DateTime.AddMinutes. Each restart
    /// regenerates after this delay.
    /// </summary>
    private float waitTime = 3.0f;
    public string curLevelToLoad;

    /// <summary>
    /// True while a regeneration deadline is set. Update polls _GetTimeToRestart only while it is
    /// true, and StartResetRestartsTimer is what turns it on.
    /// </summary>
    public bool canCountRestarts = false;

    /// <summary>
    /// Last countdown text produced by _GetNumberToRestart.
    /// </summary>
    public static string timeToRestart;
    private float curTimer;
    private DateTime currentDate;
    private DateTime waitDate;
    /// <summary>
    /// The regeneration deadline in DateTime.ToBinary form. This is the same form used for the
    /// "restartWaitTime" preference string, so it can be stored and parsed back with FromBinary.
    /// </summary>
    private long waitDateBinary;
    /// <summary>
    /// Now minus the deadline. It stays negative until the deadline passes, and _GetNumberToRestart
    /// formats it as the countdown.
    /// </summary>
    private TimeSpan difference;

    public bool isXboxCon;

	public UIFont asiaFont;
	
    private bool guiCamera = false;
    
    private DateTime savedWaitDate;
    private float minutesAfterWait;


    /// <summary>
    /// Awake replaces the -1 with SystemInfo.systemMemorySize, which Unity reports in megabytes.
    /// </summary>
    public int ramUsageLimit = -1;

    private bool canAddRes = true;

    private static Dictionary<string, int> fx;

    /// <summary>
    /// Returns the cached manager. If there is none, it searches the loaded scenes once and caches
    /// the result, which stays null when no Game_Manager exists, so callers then get a
    /// NullReferenceException.
    /// </summary>
    public static Game_Manager Instance()
    {
        if (instance != null)
            return instance;
        else
        {
            instance = FindObjectOfType(typeof(Game_Manager)) as Game_Manager;
            return instance;
        }
    }

    [HideInInspector]
    private float lastPos = 240.0f;

    public CustomCursor customCursor;

    void Awake()
    {
        ramUsageLimit = SystemInfo.systemMemorySize;
        // A manager just spawned for a profile replaces the one being destroyed.
        instance = this;
    }

	public static bool getRamUsageLimit()
	{
		// Returns true when the device reports less memory than this limit. With -1 still set
		// before Awake it would also return true.
		int limitRam = 520;
		
		if(Instance().ramUsageLimit < limitRam)
			return true;
		return false;
	}
	
    public static void ActivateGameManager()
    {
        Instance()._ActivateGameManager();
    }

    public void _ActivateGameManager()
    {
        flurryStartSession();
		EtceteraStartSession();
		
        // Maps the profile enum to the suffix used in every per-profile key. Any value outside the
        // three cases falls back to "one".
        switch (whatProfile)
        {
            case whatProfile.one:
                profileName = "one";
                break;
            case whatProfile.two:
                profileName = "two";
                break;
            case whatProfile.three:
                profileName = "three";
                break;
            default:
                profileName = "one";
                break;
        }

        instance = this;

        // Keeps this manager, and so its counters and running timer, alive across
        // Application.LoadLevel calls. Without it, each scene change would drop the in-memory
        // state.
        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 60;

        playerSkulls = PlayerPrefs.GetInt("allPlayerSkulls" + profileName, 0);
        // A profile without a saved restart count starts full, with restartToAdd restarts.
        restartsCount = PlayerPrefs.GetInt("playerRestarts"+ profileName, restartToAdd);
        playerStars = PlayerPrefs.GetInt("allPlayerStars" + profileName, 0);
        playerFreeZombieResources = PlayerPrefs.GetInt("playerFreeZombieResources" + profileName, 0);
        playerFreeEliminatorResources = PlayerPrefs.GetInt("playerFreeEliminatorResources" + profileName, 0);
        playerFreeSecondChanceResources = PlayerPrefs.GetInt("playerFreeSecondChanceResources" + profileName, 0);

        // A missing key reads as 0, so a fresh install starts with music and sound on.
        if (PlayerPrefs.GetInt("isMusicOn", 0) == 0)
            isMusicOn = true;
        else
            isMusicOn = false;

        if (PlayerPrefs.GetInt("isSFXOn", 0) == 0)
            isSFXOn = true;
        else
            isSFXOn = false;

        if (PlayerPrefs.GetInt("isRestartUnlimited" + profileName, 0) == 1)
            isRestartUnlimited = true;
        else
            isRestartUnlimited = false;

        isRestartUnlimited = true;

        if (isDebug)
            Debug.Log("playerSkulls " + playerSkulls + " restartsCount " + restartsCount + " isRestartUnlimited " + isRestartUnlimited);

        // Runs last, because it needs profileName and restartsCount already loaded to find the
        // saved deadline and work out how many restarts elapsed time has earned.
        CheckIsRestartsOn();

    }

    public static bool IsShopEnabled()
    {
        // The shop is enabled only on the Windows 8.1 build outside trial mode. Every other
        // combination, including isWin80, returns false.
        if (Instance().isWin80)
            return false;
        else if (Instance().isWin81)
        {
            if (MM_ShopSkulls.Instance().isTrialMode)
                return false;
            return true;   
        }

        return false;
    }

    public static bool isFreeToPlayEnabled()
    {
        return false;
    }

    public static void LoadLevel(string levelName)
    {
        Instance().LoadLvl(levelName);
    }

    public void LoadLvl(string lvlName)
    {
        // Stores the target before any scene load so the name can be read back later through
        // LevelToLoad(). The first level of each world, normal or "dm" variant, opens its cutscene
        // scene instead of the Loading scene.
        LevelToLoad(lvlName);
		
		if (lvlName == "Level_0101" || lvlName == "Level_0101dm")
            PlayCutScene01();
        else if (lvlName == "Level_0201" || lvlName == "Level_0201dm")
            PlayCutScene02();
        else if (lvlName == "Level_0301" || lvlName == "Level_0301dm")
            PlayCutScene03();
        else if (lvlName == "Level_0401" || lvlName == "Level_0401dm")
            PlayCutScene04();
        else
		{
            Application.LoadLevel("Loading");
		}
    }

    IEnumerator StartCutScene01()
    {
        // Waiting zero seconds still makes the coroutine resume on a later frame, so the cutscene
        // load happens after the current frame's work.
        yield return new WaitForSeconds(0.0f);
        PlayCutScene01();
    }


    IEnumerator StartCutScene02()
    {
        yield return new WaitForSeconds(0.0f);
        PlayCutScene02();
    }
    
    IEnumerator StartCutScene03()
    {
        yield return new WaitForSeconds(0.0f);
        PlayCutScene03();
    }

    IEnumerator StartCutScene04()
    {
        yield return new WaitForSeconds(0.0f);
        PlayCutScene04();
    }

    public static void PlayCutScene01()
    {
        Application.LoadLevel("CutScene01");
    }

    public static void PlayCutScene02()
    {
        Application.LoadLevel("CutScene02");
    }

    public static void PlayCutScene03()
    {
        Application.LoadLevel("CutScene03");
    }

    public static void PlayCutScene04()
    {
        Application.LoadLevel("CutScene04");
    }

    public static void ShowOutro()
    {
        Application.LoadLevel("CutSceneOutro");

        Debug.Log("public static void ShowOutro()");
    }

    public static void BackToMenu(string lvl)
    {
        Instance()._BackToMenu(lvl);
    }
    
    public void _BackToMenu(string lvl)
    {
        // Expects a name like "Level_0307": six characters of prefix, then two digits for the
        // world and two for the level. Names that are shorter or not numeric throw from Substring
        // or int.Parse.
        string levelNumber = lvl.Substring(6, 4);

        int worldOld = int.Parse(levelNumber.Substring(0, 2));
        int lvlOld = int.Parse(levelNumber.Substring(2, 2));

        if (InGameHUD.Instance() != null)
            lastLevelNum = (15 * (worldOld-1)) + lvlOld;

        // Reads only the second digit of the world part, so "03" becomes 3.
        int world = int.Parse(levelNumber.ToCharArray()[1].ToString());
        backToMenu = world;

        LevelToLoad("02_Start");
        Application.LoadLevel("Loading");
    }

    public static void IsInDarkMode(bool b)
    {
        // The getter below reads the preference and not the isInDarkMode field, so the stored
        // value is what counts.
        PlayerPrefs.SetInt("isDarkMode",b? 1: 0);
        Instance().isInDarkMode = b;
    }

    public static bool IsInDarkMode()
    {
        if (PlayerPrefs.GetInt("isDarkMode") == 1)
            return true;
        return false;
    }

    public static void IsZombieDeadOnLevel(bool b)
    {
        Instance()._IsZombieDeadOnLevel(b);
    }

    public void _IsZombieDeadOnLevel(bool b)
    {
        this.isDeadZombie = b;
    }

    public static int LevelLastNum()
    {
        return Instance().lastLevelNum;
    }

    public static int GetBackToMenu()
    {
        return Instance().backToMenu;
    }

    public static void WhatLevelUnlocked(int newStars, string levelName)
    {
        Instance()._WhatLevelUnlocked(newStars, levelName);
    }

    public void _WhatLevelUnlocked(int newStars, string levelName)
    {
        lastStars = newStars;
        lastLevelName = levelName;
    }

    public int LastStars()
    {
        return lastStars;
    }
    
    /// <summary>
    /// Worlds 2 to 4 have costs set in the Inspector. Any other number, world 1 included, costs 0.
    /// </summary>
    public static int GetUnlockWorldCost(int i)
    {
        if (i == 2)
            return Instance().unlockLevel02Cost;
        else if (i == 3)
            return Instance().unlockLevel03Cost;
        else if (i == 4)
            return Instance().unlockLevel04Cost;
        return 0;
    }

    public static void SetWorld02Unlocked()
    {
        // The world-unlock keys carry no profile suffix, so unlocking a world unlocks it for all
        // three profiles, and _DeleteProfile leaves these keys alone.
        PlayerPrefs.SetInt("isUnlockedWorld02", 1);
    }

    public static bool GetWorld02Unlocked()
    {
        if (PlayerPrefs.GetInt("isUnlockedWorld02", 0) == 1)
            return true;
        return false;
    }
    
    public static void SetWorld03Unlocked()
    {
        PlayerPrefs.SetInt("isUnlockedWorld03", 1);
    }

    public static bool GetWorld03Unlocked()
    {
        if (PlayerPrefs.GetInt("isUnlockedWorld03", 0) == 1)
            return true;
        return false;
    }
    
    public static void SetWorld04Unlocked()
    {
        PlayerPrefs.SetInt("isUnlockedWorld04", 1);
    }

    public static bool GetWorld04Unlocked()
    {
        if (PlayerPrefs.GetInt("isUnlockedWorld04", 0) == 1)
            return true;
        return false;
    }

    public static int GetLastProfile()
    {
        // Only stores and returns the profile number. Nothing here turns it into whatProfile or
        // reactivates the manager.
        return PlayerPrefs.GetInt("whatProfile", 0);
    }

    public static void SetCurProfile(int i)
    {
        PlayerPrefs.SetInt("whatProfile", i);
    }

    public static void RestartLevel(string levelName)
    {
        Instance()._RestartLevel(levelName);
    }

    /// <summary>
    /// Uses up a restart and reloads the current scene through the Loading scene. The reload
    /// happens even when the count was already 0, because SubtractRestart skips the decrement in
    /// that case.
    /// </summary>
    public void _RestartLevel(string lvlName)
    {
        // CHCE SOBIE ODEJMOWAĆ
        SubtractRestart();

        if (isDebug)  
            Debug.Log("_RestartLevel " + restartsCount);

        LevelToLoad(Application.loadedLevelName);

        Application.LoadLevel("Loading");
    }

    public static string LevelToLoad()
    {
        return Instance().curLevelToLoad;
    }

    public static void LevelToLoad(string lvl)
    {
        Instance().curLevelToLoad = lvl;
    }

    public static void SubRestart()
    {
        Instance().SubtractRestart();
    }
    
    public void SubtractRestart()
    {
        // The count never goes below 0. A decrement is saved at once under the profile key.
        if (restartsCount > 0)
        {
            restartsCount--;
            PlayerPrefs.SetInt("playerRestarts" + profileName, restartsCount);
            // Sets a deadline only if none is running. A second restart used during the wait adds
            // no timer, and _GetTimeToRestart re-arms the timer after each regenerated restart.
            if (!canCountRestarts)
            {
                StartResetRestartsTimer(waitTime);
            }


        }
         // Flushes to disk even when nothing changed, so a restart already spent survives a crash.
         PlayerPrefs.Save();
    }

    public static int HowManyRestarts()
    {
        return Instance()._HowManyRestarts();
    }

    public int _HowManyRestarts()
    {
        return restartsCount;
    }

    public void StartResetRestartsTimer(double timeToWait)
    {
        // Saves the deadline as now plus timeToWait minutes, then reads it back into
        // waitDateBinary and sets canCountRestarts, so Update starts polling from the next frame.
        PlayerPrefs.SetString("restartWaitTime" + profileName, System.DateTime.Now.AddMinutes(timeToWait).ToBinary().ToString());
        
        if (PlayerPrefs.GetString("restartWaitTime" + profileName,"0.0") != "0.0")
        {
            waitDateBinary = System.Convert.ToInt64(PlayerPrefs.GetString("restartWaitTime" + profileName));
            canCountRestarts = true;
        }


    }

    public static bool GetTimeToRestart()
    {
        return Instance()._GetTimeToRestart();
    }

    private void AddRestart()
    {
        restartsCount++;
        PlayerPrefs.SetInt("playerRestarts" + profileName, restartsCount);
        
        if (InGameHUD.Instance())
        {
            InGameHUD.Instance().InfoPanel();
            InGameHUD.Instance().PlayParticleOnRestartBuy();
        }
        if (MM_Manager.Instance())
        {
            MM_Manager.Instance().InfoPanel();
            MM_Manager.Instance().PlayEnergy();
        }
    }

    public bool _GetTimeToRestart()
    {
        // Called every frame while the timer runs. It refreshes difference for the countdown
        // before deciding whether the deadline has passed.
        waitDate = DateTime.FromBinary(waitDateBinary);
        currentDate = System.DateTime.Now;

        difference = currentDate.Subtract(waitDate);

        if (System.DateTime.Now >= waitDate)
        {
            // Grants one restart and marks the saved deadline as "0.0". That text is not a valid
            // long, so CheckIsRestartsOn parses it as 0 and treats the deadline as long past.
            restartsCount++;
            PlayerPrefs.SetInt("playerRestarts" + profileName, restartsCount);
            PlayerPrefs.SetString("restartWaitTime" + profileName, "0.0");

            if (InGameHUD.Instance())
            {
                InGameHUD.Instance().InfoPanel();
                InGameHUD.Instance().PlayParticleOnRestartBuy();
            }
            if (MM_Manager.Instance())
            {
                MM_Manager.Instance().InfoPanel();
                MM_Manager.Instance().PlayEnergy();
            }

            // Example with restartToAdd 5 and a count of 3 after the grant: a new three-minute
            // deadline starts from now. A count of 5 stops polling instead.
            if (restartsCount < restartToAdd)
            {
                StartResetRestartsTimer(waitTime);
            }
                
            else
            {
                canCountRestarts = false;
            }



            return true;
        }
        else { return false; }

    }
    
    public static string GetNumberToRestart()
    {
        return Instance()._GetNumberToRestart();
    }

    public string _GetNumberToRestart()
    {
        // Works on a negative TimeSpan. For example, "-00:02:15.1234567" gives Substring(4, 5) =
        // "02:15", the minutes and seconds left.
        if (canCountRestarts)
            return timeToRestart = difference.ToString().Substring(4, 5);
        else
            return "00:00";
    }

    public static bool isXboxController()
    {
        return Instance().isXboxCon;
    }


    void Update()
    {
        // Any use of the trigger, the left stick or the gamepad buttons switches input mode to
        // controller.
        if (Input.GetAxis("TriggerRight") > 0 || Input.GetAxis("TriggerRight") < 0 || Input.GetAxis("XboxLeftAnalogHor") > 0 || Input.GetAxis("XboxLeftAnalogHor") < 0
            || Input.GetButtonDown("ChangeZombieRight") || Input.GetButtonDown("ChangeZombieLeft") || Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetButtonDown("Back") || Input.GetButtonDown("StrategicMode") || Input.GetButtonDown("SpeedUp") || Input.GetButtonDown("XboxX"))
            isXboxCon = true;
        

        // Checked after the gamepad test, so in a frame that has both kinds of input the mouse and
        // keyboard win. customCursor must be assigned, or the ShowCursor calls below throw every
        // frame.
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetKey(KeyCode.Space)||  Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.KeypadEnter)
            || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.RightWindows)
            || Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftWindows))
            isXboxCon = false;

        if(isXboxCon)   
            customCursor.ShowCursor(false);            
        else
            customCursor.ShowCursor(true);

        // Polled every frame only while a deadline is set. A granted restart can re-arm the timer
        // from inside this call.
        if (canCountRestarts)
        {
            _GetTimeToRestart();
        }
    }

    // Czy gra jest zminimalizowana?
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            string messageToRestart1;
            string messageToRestart2;
            string messageToRestart3;
            string messageToRestart4;

            // Takes the four reminder texts from the current localization language, and any
            // language not listed gets the English set.
            string currentLang = Localization.instance.currentLanguage;
            switch (currentLang)
            {
                case "English":
                    #region eng
                    {
                        messageToRestart1 = "Your Deadlings are lonely. Spend time with them!";
                        messageToRestart2 = "Do not forget about your Deadlings!";
                        messageToRestart3 = "Is this the end of you and your Deadlings?";
                        messageToRestart4 = "Your Deadlings are recharged.";
                    }
                    #endregion                   
                    break;
                case "Polish":

                    #region pl
                    {
                        messageToRestart1 = "Twoje zombiaki są samotne. Spędź z nimi troszkę czasu!";
                        messageToRestart2 = "Nie zapominaj o swoich zombich!";
                        messageToRestart3 = "Czy to już koniec Ciebie i Twoich zombich?";
                        messageToRestart4 = "Twoje zombiaki są w pełni naładowane.";
                    }
                    #endregion
                    break;
                case "Portuguese":
                    #region pt-BR
                    {
                        messageToRestart1 = "Seus Deadlings estão sozinhos. Passe algum tempo com eles!";
                        messageToRestart2 = "Não esqueça seus Deadlings!";
                        messageToRestart3 = "Será o seu final junto com seus Deadlings?";
                        messageToRestart4 = "Seus Deadlings foram recarregados.";
                    }
                    #endregion
                    break;
                case "Chinese":
                    #region zh-CN
                    {
                        messageToRestart1 = "你的僵尸们很寂寞。 ,来陪陪他们吧！";
                        messageToRestart2 = "别忘了你的僵尸们！";
                        messageToRestart3 = "你和僵尸们的冒险就这样结束了吗？";
                        messageToRestart4 = "你的僵尸们现已精力充沛。";
                    }
                    #endregion
                    break;
                case "French":
                    #region fr-FR
                    {
                        messageToRestart1 = "Tes Zombies se sentent seuls. Passe du temps avec eux !";
                        messageToRestart2 = "N'oublie pas tes Zombies !";
                        messageToRestart3 = "Est-ce la fin de ton histoire avec tes Zombies ?";
                        messageToRestart4 = "Tes Zombies sont rechargés.";
                    }
                    #endregion
                    break;
                case "German":
                    #region de-DE
                    {
                        messageToRestart1 = "Deine Totlinge sind einsam. Leiste ihnen Gesellschaft!";
                        messageToRestart2 = "Vergiss deine Totlinge nicht!";
                        messageToRestart3 = "Ist dies das Ende von dir und deinen Totlingen?";
                        messageToRestart4 = "Deine Totlinge sind wieder aufgeladen.";
                    }
                    #endregion
                    break;
                case "Italian":
                    #region it-IT
                    {
                        messageToRestart1 = "I tuoi Deadling sono soli. Passa del tempo con loro!";
                        messageToRestart2 = "Non dimenticarti dei tuoi Deadling!";
                        messageToRestart3 = "Questa è la fine per te e i tuoi Deadling?";
                        messageToRestart4 = "I tuoi Deadling sono ricaricati.";
                    }
                    #endregion
                    break;
                case "Japanese":
                    #region ja-JP
                    {
                        messageToRestart1 = "デッドリングは寂しくなっています。一緒に時間を過ごしましょう！";
                        messageToRestart2 = "";
                        messageToRestart3 = "あなたとデッドリングと関わりは、もう終わりですか？";
                        messageToRestart4 = "";
                    }
                    #endregion
                    break;
                case "Russian":
                    #region ru-RU
                    {
                        messageToRestart1 = "Ваши мертвякам одиноко. Уделите им немного внимания!";
                        messageToRestart2 = "Не забывайте о своих мертвяках!";
                        messageToRestart3 = "Неужели для Вас и Ваших мертвяков все кончено?";
                        messageToRestart4 = "Ваши мертвяки перезаряжены.";
                    }
                    #endregion
                    break;
                case "Spanish":
                    #region es-ES
                    {
                        messageToRestart1 = "";
                        messageToRestart2 = "¡No te olvides a tus deadlings!";
                        messageToRestart3 = "¿Es este tu fin y el de tus deadlings?";
                        messageToRestart4 = "Tus deadlings están completamente recargados.";
                    }
                    #endregion
                    break;
                default:
                    #region eng
                    {
                        messageToRestart1 = "Your Deadlings are lonely. Spend time with them!";
                        messageToRestart2 = "Do not forget about your Deadlings!";
                        messageToRestart3 = "Is this the end of you and your Deadlings?";
                        messageToRestart4 = "Your Deadlings are recharged.";
                    }
                    #endregion
                    break;
            }


            // waitDate is set only by _GetTimeToRestart. Until that first runs it stays
            // DateTime.MinValue, so this branch saves nothing.
            if (DateTime.Now < waitDate && !IsUnlimitedRestarts())
            {
                PlayerPrefs.SetString("restartWaitTime" + profileName, waitDate.ToBinary().ToString());
            }
            else                
                canAddRes = false;

        }

        else
        {
            // On resume, catches up on the restarts earned while the app was in the background.
            CheckIsRestartsOn();
        }
            
        // Saves on pause and on resume, because a paused mobile app can be killed without
        // OnApplicationQuit.
        PlayerPrefs.Save();
    }

    public void CheckIsRestartsOn()
    {
       
        
            // Does nothing when the count already equals restartToAdd. Otherwise it reads the
            // saved deadline, and a missing key or "0.0" parses to 0, giving DateTime.MinValue.
            if (restartsCount != restartToAdd)
            {
                long.TryParse(PlayerPrefs.GetString("restartWaitTime" + profileName, "0"), out waitDateBinary);
                savedWaitDate = DateTime.FromBinary(waitDateBinary);
                // Cleared first so polling restarts only if StartResetRestartsTimer below sets a
                // new deadline.
                canCountRestarts = false;

                difference = System.DateTime.Now.Subtract(savedWaitDate);

                if (System.DateTime.Now >= savedWaitDate)
                {
                    // The first grant is for the saved deadline itself. Each further restart needs
                    // waitTime more minutes after it. With restartToAdd 5, a count of 2 and a
                    // deadline 4 minutes ago: 3 at once, 4 at deadline + 3, and deadline + 6 is 2
                    // minutes away, so a 2-minute timer starts and the loop ends.
                    AddRestart();
                    minutesAfterWait = 0;
                    // The loop index starts from the count after the first grant and does not
                    // track later grants. It just bounds the number of steps to the restarts still
                    // missing.
                    for (int i = restartsCount; i < restartToAdd; i++)
                    {
                        minutesAfterWait += waitTime;
                        if (System.DateTime.Now >= savedWaitDate.AddMinutes(minutesAfterWait))
                        {
                            AddRestart();
                        }
                        else if (restartsCount < restartToAdd)
                        {

                            StartResetRestartsTimer(savedWaitDate.AddMinutes(minutesAfterWait).Subtract(System.DateTime.Now).TotalMinutes);
                            break;
                        }
                    }

                }
                else if (restartsCount < restartToAdd)
                {

                    // The deadline is still in the future, so the timer restarts for the minutes
                    // left, which is the absolute value of the negative difference.
                    StartResetRestartsTimer(Math.Abs(difference.TotalMinutes));

                }
            }
       
    }

    public void SetNotification(string message, DateTime data)
    {
    }

    public static bool ShowFirstZombieKillPanel()
    {
        // Returns true only the first time per profile and saves the flag at once, so the panel
        // shows once per profile.
        if (PlayerPrefs.GetInt("isFirstKillPanel" + Instance().profileName, 0) == 0)
        {
            PlayerPrefs.SetInt("isFirstKillPanel" + Instance().profileName, 1);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static int GetAllSkulls()
    {
        return Instance()._GetAllSkulls();
    }

    public int _GetAllSkulls()
    {
        if (isDebug)
            Debug.Log("Player skulls " + playerSkulls);
        // Returns the saved value, not playerSkulls. The two agree only because _AddSkulls writes
        // both.
        return PlayerPrefs.GetInt("allPlayerSkulls" + profileName, 0);
    }

    public static int GetAllStars()
    {
        return Instance()._GetAllStars();
    }

    public int _GetAllStars()
    {
        if (isDebug)
            Debug.Log("Player skulls " + playerStars);
        return PlayerPrefs.GetInt("allPlayerStars" + profileName, 0);
    }


    public static void SetProfileName(whatProfile wp)
    {
        // Changes only the enum. profileName, and so every key, stays the same until
        // _ActivateGameManager runs again.
        Instance().whatProfile = wp;
    }

    public static string GetProfileName()
    {
        return Instance().profileName;
    }

    public static int GetSkipLevelCost()
    {
        return Instance().skipLevelCost;
    }

    public static int GetRemoveMachineCost()
    {
        return Instance().removeMachineCost;
    }

    public static bool CanRemoveMachine()
    {
        return Instance()._CanRemoveMachine();
    }

    public bool _CanRemoveMachine()
    {
        // Compares the in-memory balance. With 5 skulls and a cost of 5 this returns true.
        if (playerSkulls >= removeMachineCost)
            return true;
        else
            return false;
    }

    public static bool RemoveMachine()
    {
        // AddSkulls leaves the balance unchanged if the charge would push it below zero. True is
        // returned either way, and the HUD is refreshed when one exists.
        AddSkulls(-GetRemoveMachineCost());
		
		if (InGameHUD.Instance())
        {
            InGameHUD.Instance().InfoPanel();
            
        }
		
        return true;
    }

    public static int GetRescuePackLevelCost(int i)
    {
        return Instance().rescuePackLevelsCost[i];
    }

    public static int GetRestartPackCost()
    {
        return Instance().restartPackCost;
    }

    public static int GetUnlimitedRestartPackCost()
    {
        return Instance().unlimitedRestartCost;
    }

    public static int GetOneZombieCost()
    {
        return Instance().oneZombieCost;
    }

    public static bool AddSkulls(int skulls)
    {
        return Instance()._AddSkulls(skulls);
    }

    public bool _AddSkulls(int i)
    {
        // Applies the change only when the new balance stays at 0 or above. With 10 skulls, adding
        // -15 gives -5, so nothing changes and the method returns false. There is no
        // PlayerPrefs.Save here.
        if ((playerSkulls + i) >= 0)
        {
            playerSkulls += i;
            PlayerPrefs.SetInt("allPlayerSkulls" + profileName, playerSkulls);
				
            return true;
        }
        else
        {
            // osiągnięcie - skończyły Ci się czaszuni
            flurryEndOfSkulls();
            
            return false;
        }


    }

    /// <summary>
    /// Same as AddSkulls, with the success result dropped.
    /// </summary>
    public static void CanAddSkulls(int skulls)
    {
        Instance()._AddSkulls(skulls);
    }

    public static void AddStars(int stars)
    {
        Instance()._AddStars(stars);
    }
    public void _AddStars(int i)
    {
        // Adds without a lower bound, so a negative amount can take the star total below zero.
        playerStars += i;
        PlayerPrefs.SetInt("allPlayerStars" + profileName, playerStars);
    }

    public static bool RestoreRestarts()
    {
        return Instance()._RestoreRestarts();
    }

    public bool _RestoreRestarts()
    {
        // The balance is checked before charging, so the charge below cannot be refused. The count
        // is set to the cap directly rather than increased.
        if (playerSkulls >= restartPackCost)
        {
            restartsCount = restartToAdd;
            _AddSkulls(-restartPackCost);
            flurryRestoreRestarts();
            PlayerPrefs.SetInt("playerRestarts" + profileName, restartsCount);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void RestoreRestartsTime()
    {
        // Changes the in-memory count only. Nothing is written to the preference, so the next
        // activation reloads the saved value.
        Instance().restartsCount = Instance().restartToAdd;
    }

    public static bool SetUnlimitedRestarts()
    {
        return Instance()._SetUnlimitedRestarts();
    }

    public bool _SetUnlimitedRestarts()
    {
        // Always succeeds. The flag is saved under the profile key, and the return value exists to
        // match the other purchase methods.
        isRestartUnlimited = true;

        if (isDebug)
            Debug.Log("isRestartUnlimited " + isRestartUnlimited);

        flurryOdblokowanieRestartow();
        PlayerPrefs.SetInt("isRestartUnlimited" + profileName, 1);
        return true;
    }

    public static void SetFreeZombieResources(int amt)
    {
        Instance()._SetFreeZombieResources(amt);
    }

    public void _SetFreeZombieResources(int amt)
    {
        // Despite the name, this adds amt to the current count and saves it, then refreshes
        // whichever HUD or menu panel exists.
        playerFreeZombieResources += amt;
        PlayerPrefs.SetInt("playerFreeZombieResources" + profileName, playerFreeZombieResources);

        if (InGameHUD.Instance())
            InGameHUD.Instance().InfoPanel();

        if (MM_Manager.Instance())
            MM_Manager.Instance().InfoPanel();
    }

    public static int GetFreeZombieResources()
    {
        return Instance()._GetFreeZombieResources();
    }

    public int _GetFreeZombieResources()
    {
        return PlayerPrefs.GetInt("playerFreeZombieResources" + profileName, 0);
    }

    public static void SetFreeEliminatorResources(int amt)
    {
        Instance()._SetFreeEliminatorResources(amt);
    }

    public void _SetFreeEliminatorResources(int amt)
    {
        playerFreeEliminatorResources += amt;
        PlayerPrefs.SetInt("playerFreeEliminatorResources" + profileName, playerFreeEliminatorResources);

        if (InGameHUD.Instance())
            InGameHUD.Instance().InfoPanel();

        if (MM_Manager.Instance())
            MM_Manager.Instance().InfoPanel();
    }

    public static int GetFreeEliminatorResources()
    {
        return Instance()._GetFreeEliminatorResources();
    }

    public int _GetFreeEliminatorResources()
    {
        return PlayerPrefs.GetInt("playerFreeEliminatorResources" + profileName, 0);
    }

	public static void SetFreeSecondChanceResources(int amt)
    {
        Instance()._SetFreeSecondChanceResources(amt);
    }

    public void _SetFreeSecondChanceResources(int amt)
    {
        playerFreeSecondChanceResources += amt;
        PlayerPrefs.SetInt("playerFreeSecondChanceResources" + profileName, playerFreeSecondChanceResources);

        if (InGameHUD.Instance())
            InGameHUD.Instance().InfoPanel();

        if (MM_Manager.Instance())
            MM_Manager.Instance().InfoPanel();
    }

    public static int GetFreeSecondChanceResources()
    {
        return Instance()._GetFreeSecondChanceResources();
    }

    public int _GetFreeSecondChanceResources()
    {
        return PlayerPrefs.GetInt("playerFreeSecondChanceResources" + profileName, 0);
    }

    public static bool IsUnlimitedRestarts()
    {
        return Instance().isRestartUnlimited;
    }

    public static bool SkipLevel()
    {
        return Instance()._SkipLevel();
    }

    public bool _SkipLevel()
    {
        if (playerSkulls >= skipLevelCost)
        {
            SetUnlockLevel();
            AddSkulls(-skipLevelCost);
            flurryZakupSkipLevel();
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void IsOnLevelMusic(bool b)
    {
        // Saved as _ActivateGameManager reads it back: 0 is on.
        Instance().isMusicOn = b;
        PlayerPrefs.SetInt("isMusicOn", b ? 0 : 1);
    }
    public static bool IsOnLevelMusic()
    {
        return Instance().isMusicOn;
    }

    public static void IsOnLevelSFX(bool b)
    {
        // Saved as _ActivateGameManager reads it back: 0 is on.
        Instance().isSFXOn = b;
        PlayerPrefs.SetInt("isSFXOn", b ? 0 : 1);
    }
    public static bool IsOnLevelSFX()
    {
        return Instance().isSFXOn;
    }

    public static int GetLevelScore()
    {
        return Instance()._GetLevelScore();
    }

    public int _GetLevelScore()
    {
        if (isDebug)
            Debug.Log("_GetLevelScore " + PlayerPrefs.GetInt("playerScore" + Application.loadedLevelName + profileName,0));
        // The key joins the loaded scene name and the profile suffix, for example
        // "playerScoreLevel_0107two".
        return PlayerPrefs.GetInt("playerScore" + Application.loadedLevelName + profileName, 0);
    }

    public static int GetLevelScoreParam(string lvlName)
    {
        return Instance()._GetLevelScoreParam(lvlName);
    }

    public int _GetLevelScoreParam(string lvlName)
    {
        if (isDebug)
            Debug.Log("_GetLevelScore " + PlayerPrefs.GetInt("playerScore" + Application.loadedLevelName + profileName, 0));
        return PlayerPrefs.GetInt("playerScore" + lvlName + profileName, 0);
    }

    public int AllWorld01Score()
    {

        string tempLvlNum;
        int finalCount = 0;
        // Sums levels 01 to 15, padded to two digits, for both the normal and "dm" variants: 30
        // reads, each defaulting to 0.
        for (int i=1; i < 16; i++)
        {
            if (i < 10)
                tempLvlNum = "0" + i.ToString();
            else
                tempLvlNum = i.ToString();

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_01" + tempLvlNum + profileName, 0);

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_01" + tempLvlNum + "dm" + profileName, 0);
        }
        return finalCount;
    }

    public int AllWorld02Score()
    {
        string tempLvlNum;
        int finalCount = 0;
        for (int i = 1; i < 16; i++)
        {
            if (i < 10)
                tempLvlNum = "0" + i.ToString();
            else
                tempLvlNum = i.ToString();

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_02" + tempLvlNum + profileName, 0);

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_02" + tempLvlNum + "dm" + profileName, 0);
        }
        return finalCount;
    }

    public int AllWorld03Score()
    {
        string tempLvlNum;
        int finalCount = 0;
        for (int i = 1; i < 16; i++)
        {
            if (i < 10)
                tempLvlNum = "0" + i.ToString();
            else
                tempLvlNum = i.ToString();

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_03" + tempLvlNum + profileName, 0);

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_03" + tempLvlNum + "dm" + profileName, 0);
        }
        return finalCount;
    }

    public int AllWorld04Score()
    {
        string tempLvlNum;
        int finalCount = 0;
        for (int i = 1; i < 16; i++)
        {
            if (i < 10)
                tempLvlNum = "0" + i.ToString();
            else
                tempLvlNum = i.ToString();

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_04" + tempLvlNum + profileName, 0);

            finalCount += PlayerPrefs.GetInt("playerScoreLevel_04" + tempLvlNum + "dm" + profileName, 0);
        }
        return finalCount;
    }

    public static void SetLevelScore(int s)
    {
        Instance()._SetLevelScore(s);
    }

    public void _SetLevelScore(int score)
    {
        if (isDebug)
            Debug.Log("_SetLevelScore ");

        // Overwrites the stored score for the loaded scene without comparing it to the one already
        // saved.
        PlayerPrefs.SetInt("playerScore" + Application.loadedLevelName + profileName, score);
    }
    
    /// <summary>
    /// Sets the stars status.
    /// </summary>
    /// <param name="imb">if set to <c>true</c> [imb].</param>
    /// <param name="igt">if set to <c>true</c> [igt].</param>
    public static void SetStarsStatus(bool imb, bool igt)
    {
        Instance()._SetStarsStatus(imb, igt);
    }

    /// <summary>
    /// Each of the three awards is granted once per level per profile and guarded by its own flag.
    /// Completion gives 1 skull and 1 star. Brain max (imb) and gold time (igt) each give
    /// pointsForStar skulls and 1 star. With the defaults, a level is worth at most 3 stars and 3
    /// skulls.
    /// </summary>
    public void _SetStarsStatus(bool imb, bool igt)
    {
        if (PlayerPrefs.GetInt("islvlComplete" + Application.loadedLevelName + profileName, 0) != 1)
        {
            if (isDebug)
                Debug.Log("islvlComplete " + PlayerPrefs.GetInt("islvlComplete" + Application.loadedLevelName + profileName, 0));
            AddSkulls(1);
            AddStars(1);
            PlayerPrefs.SetInt("islvlComplete" + Application.loadedLevelName + profileName, 1);
        }

        if (imb && PlayerPrefs.GetInt("islvlBrainMax" + Application.loadedLevelName + profileName, 0) != 1)
        {
            if (isDebug)
                Debug.Log("islvlBrainMax " + PlayerPrefs.GetInt("islvlBrainMax" + Application.loadedLevelName + profileName, 0));
            AddSkulls(pointsForStar);
            AddStars(1);
            PlayerPrefs.SetInt("islvlBrainMax" + Application.loadedLevelName + profileName, 1);
        }

        if (igt && PlayerPrefs.GetInt("islvlGoldTime" + Application.loadedLevelName + profileName, 0) != 1)
        {
            if (isDebug)
                Debug.Log("islvlGoldTime " + PlayerPrefs.GetInt("islvlGoldTime" + Application.loadedLevelName + profileName, 0));
            AddSkulls(pointsForStar);
            AddStars(1);
            PlayerPrefs.SetInt("islvlGoldTime" + Application.loadedLevelName + profileName, 1);
        }

    }

    public static void SetUnlockLevel()
    {
        Instance()._SetUnlockLevel();
    }

    public void _SetUnlockLevel()
    {
        // The check only avoids writing a flag that is already set. The level unlocked is always
        // the loaded scene.
        if (PlayerPrefs.GetInt("islvlUnlocked" + Application.loadedLevelName + profileName, 0) != 1)
        {
            if (isDebug)
                Debug.Log("islvlUnlocked " + PlayerPrefs.GetInt("islvlUnlocked" + Application.loadedLevelName + profileName, 0));
            PlayerPrefs.SetInt("islvlUnlocked" + Application.loadedLevelName + profileName, 1);
        }
    }

    public static void SetUnlockLevel(string lvl)
    {
        Instance()._SetUnlockLevel(lvl);
    }

    public void _SetUnlockLevel(string lvl)
    {
        if (PlayerPrefs.GetInt("islvlUnlocked" + lvl + profileName, 0) != 1)
        {
            PlayerPrefs.SetInt("islvlUnlocked" + lvl + profileName, 1);
        }
    }

    public static bool GetLevelComplete(string lvlName)
    {
        return Instance()._GetLevelComplete(lvlName);
    }

    public bool _GetLevelComplete(string lvlName)
    {
        // GetProfileName() goes through Instance(), so the suffix comes from the active manager
        // even when this runs on another instance.
        if (PlayerPrefs.GetInt("islvlComplete" + lvlName + GetProfileName(), 0) == 1)
            return true;
        else
            return false;
    }

    public static bool GetLevelIsBrainsMax(string lvlName)
    {
        return Instance()._GetLevelIsBrainsMax(lvlName);
    }

    public bool _GetLevelIsBrainsMax(string lvlName)
    {
        if (PlayerPrefs.GetInt("islvlBrainMax" + lvlName + GetProfileName(), 0) == 1)
            return true;
        else
            return false;
    }

    public static string GetBestTime(string lvlName)
    {
        return Instance()._GetBestTime(lvlName);
    }

    public string _GetBestTime(string lvlName)
    {
        // An empty string means no time has been recorded. SetBestTime below overwrites without
        // comparing times.
        return PlayerPrefs.GetString("bestTimeOnLevel" + lvlName + GetProfileName(),string.Empty);
    }

    public static void SetBestTime(string time)
    {
        Instance()._SetBestTime(time);
    }

    public void _SetBestTime(string time)
    {
       PlayerPrefs.SetString("bestTimeOnLevel" + Application.loadedLevelName + GetProfileName(), time);
    }

    public static bool GetLevelIsGoldTime(string lvlName)
    {
        return Instance()._GetLevelIsGoldTime(lvlName);
    }

    public bool _GetLevelIsGoldTime(string lvlName)
    {
        if (PlayerPrefs.GetInt("islvlGoldTime" + lvlName + GetProfileName(), 0) == 1)
            return true;
        else
            return false;
    }

    public static bool GetLevelUnlocked(string lvlName)
    {
        return Instance()._GetLevelUnlocked(lvlName);
    }

    public bool _GetLevelUnlocked(string lvlName)
    {
        if (PlayerPrefs.GetInt("islvlUnlocked" + lvlName + GetProfileName(), 0) == 1)
            return true;
        else
            return false;
    }

    public static bool isNextLevelUnlocked()
    {
        Debug.Log("isNextLevelUnlocked "+ GetLevelUnlocked(ChceckNextLevel()));
        return GetLevelUnlocked(ChceckNextLevel());
    }

    public static void SetNextLevelUnlocked()
    {
        Debug.Log("SetNextLevelUnlocked " + ChceckNextLevel());
        PlayerPrefs.SetInt("islvlUnlocked" + ChceckNextLevel() + GetProfileName(), 1);
        
    }

    private static string ChceckNextLevel()
    {
        // Reads the two level digits of a name like "Level_0307" and builds "Level_0308". Level 15
        // returns the current name. A "dm" suffix is not carried over, and names shorter than 10
        // characters or with non-digits there throw.
        string lvlNumText = Application.loadedLevelName.Substring(8, 2);

        int lvlNum = System.Convert.ToInt32(lvlNumText);
        Debug.Log("lvlNum " + lvlNum);
        if (lvlNum + 1 > 15)
        {
            return Application.loadedLevelName;
        }
        else
        {
            string newLvlSt = "Level_" + Application.loadedLevelName.Substring(6, 2); 
            newLvlSt = (lvlNum + 1 < 10) ? newLvlSt + "0" + (lvlNum+1).ToString() : newLvlSt + (lvlNum+1).ToString();
            Debug.Log("newLvlSt " + newLvlSt);
            return newLvlSt;
        }
    }

    

    public static void SetLastMenuPosition(float last)
    {
        Instance().lastPos = last;
    }

    public static float GetLastMenuPosition()
    {
        return Instance().lastPos;
    }

    public static bool IsSteamVersion()
    {
        return Instance().isSteamVer;
    }

    public static void DeleteProfile(int profile)
    {
        Instance()._DeleteProfile(profile);
    }

    /// <summary>
    /// Removes profile i's saved progress (its wallet, restarts and every level's results) and no other
    /// profile's. When it is the profile in use, the manager reloads the cleared values.
    /// </summary>
    public void _DeleteProfile(int i)
    {
        // Profile 1 maps to "one", 2 to "two" and any other number to "three".
        string name = i == 1 ? "one" : i == 2 ? "two" : "three";
        foreach (string key in new[] { "allPlayerSkulls", "playerRestarts", "allPlayerStars", "playerFreeZombieResources",
            "playerFreeEliminatorResources", "playerFreeSecondChanceResources", "isRestartUnlimited", "restartWaitTime", "isFirstKillPanel" })
            PlayerPrefs.DeleteKey(key + name);
        // Covers worlds 01 to 05, levels 01 to 15, both variants and six per-level keys: 900
        // deletions. Unsuffixed keys such as the world unlocks, isDarkMode and the sound settings
        // are left alone.
        for (int world = 1; world <= 5; world++)
            for (int lvl = 1; lvl <= 15; lvl++)
                foreach (string dm in new[] { "", "dm" })
                    foreach (string key in new[] { "playerScore", "islvlComplete", "islvlBrainMax", "islvlGoldTime", "islvlUnlocked", "bestTimeOnLevel" })
                        PlayerPrefs.DeleteKey(key + "Level_" + world.ToString("00") + lvl.ToString("00") + dm + name);
        // Clearing canCountRestarts stops Update from still running the deleted deadline.
        // Reactivating then reloads the defaults, a full restart count and zero balances.
        if (name == profileName)
        {
            canCountRestarts = false;
            _ActivateGameManager();
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// A static flag with no tie to any manager instance, so it keeps its value across scenes and
    /// managers.
    /// </summary>
    public static bool isHUDEnabled = false;
    public static bool IsHUDElementEnabled()
    {
        return isHUDEnabled;
    }

    public static void IsHUDElementEnabled(bool b)
    {
        isHUDEnabled = b;
    }

    #region analytics

    /// <summary>
    /// Each wrapper passes its pack size as a string to the shared skull-purchase helper below.
    /// </summary>
    public void flurryZakupCzaszuni25()
    {
        flurryZakupCzaszuni("25");
    }
    public void flurryZakupCzaszuni60()
    {
        flurryZakupCzaszuni("60");
    }
    public void flurryZakupCzaszuni100()
    {
        flurryZakupCzaszuni("100");
    }
    public void flurryZakupCzaszuni200()
    {
        flurryZakupCzaszuni("200");
    }
    public void flurryZakupCzaszuni500()
    {
        flurryZakupCzaszuni("500");
    }
    public void flurryZakupCzaszuni1000()
    {
        flurryZakupCzaszuni("1000");
    }
    public void flurryZakupCzaszuni4500()
    {
        flurryZakupCzaszuni("4500");
    }
    public void flurryZakupCzaszuni15000()
    {
        flurryZakupCzaszuni("15000");
    }

    public void flurryZakupReanim01()
    {
        flurryZakupReanim("10");
    }
    public void flurryZakupReanim02()
    {

        flurryZakupReanim("30");
    }
    public void flurryZakupReanim03()
    {

        flurryZakupReanim("80");
    }
    /// <summary>
    /// Builds the event parameters for a revive purchase, with the pack size passed in as its only
    /// entry.
    /// </summary>
    public void flurryZakupReanim(string val)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Reanim added", val);
    }

    public void flurryZakupDestruct01()
    {
        flurryZakupDestruct("10");
    }
    public void flurryZakupDestruct02()
    {

        flurryZakupDestruct("30");
    }
    public void flurryZakupDestruct03()
    {

        flurryZakupDestruct("80");
    }

    public void flurryZakupBundle01()
    {
    }
    public void flurryZakupBundle02()
    {
    }
    public void flurryZakupBundle03()
    {

    }

    public void flurryZakupZombiePack01()
    {
    }
    public void flurryZakupZombiePack02()
    {
    }
    public void flurryZakupZombiePack03()
    {
    }

    public void flurryZakupDestruct(string val)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Deconstruct added", val);
    }

    /// <summary>
    /// Records the pack size together with the current balance, read from the in-memory
    /// playerSkulls.
    /// </summary>
    private void flurryZakupCzaszuni(string val)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Skulls added", val);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    #region Zombaczki
    public void flurryZakupRunner()
    {
        flurryZakupZombiaka(1);
    }
    public void flurryZakupCrawler()
    {
        flurryZakupZombiaka(2);
    }
    public void flurryZakupGasfat()
    {
        flurryZakupZombiaka(3);
    }
    public void flurryZakupSleep()
    {
        flurryZakupZombiaka(4);
    }
    #endregion


    #region social
    public void flurryTweet()
    {

    }

    public void flurryTweetFollow()
    {

    }

    public void flurryFacebook()
    {

    }


    public void flurryFacebookLike()
    {

    }
    #endregion


    /// <summary>
    /// Types 1 to 4 add a "Zombie Type" entry. Any other number leaves only the level name and
    /// skull balance.
    /// </summary>
    private void flurryZakupZombiaka(int zType)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());

        switch (zType)
        {
            case 1:
                FlurryParam.Add("Zombie Type", "Runner");

                break;
            case 2:
                FlurryParam.Add("Zombie Type", "Crawler");

                break;
            case 3:
                FlurryParam.Add("Zombie Type", "Gasfat");

                break;
            case 4:
                FlurryParam.Add("Zombie Type", "Sleepwalker");

                break;
        }

    }

    /// <summary>
    /// Parameter map of the loaded scene name and the skull balance at that moment.
    /// </summary>
    public void flurryZakupRescuePacku()
    {

        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());

    }

    public void flurryResurrection()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryEliminator()
    {

        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryRestoreRestarts()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryOdblokowanieRestartow()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryZakupSkipLevel()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryUnlockLevelPack(int val)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Level Pack", val.ToString());
        FlurryParam.Add("Other skulls", playerSkulls.ToString());
    }

    public void flurryShopEnter()
    {
        flurrySPEnter(false);
    }

    public void flurryShopEnterFromSkull()
    {
        flurrySPEnter(true);
    }

    /// <summary>
    /// The "Type" value tells a normal shop entry apart from one reached from the skull counter.
    /// </summary>
    public void flurrySPEnter(bool bySkull)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();

        if (bySkull == false)
            FlurryParam.Add("Type", "Normal");
        else
            FlurryParam.Add("Type", "By skull");
    }

    public void flurryPureString(string val)
    {
    }

    public void flurryEndOfSkulls()
    {
    }

    public void flurryLevelReport()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
    }

    public void flurryLevelFailed()
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        // Needs a Level_Manager in the scene, since the current time is read from it when the
        // event is built.
        FlurryParam.Add("Time", Level_Manager.Instance().GetCurrentTime());

    }

    public void flurryLevelRestarted(bool isEndMenu)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Time", Level_Manager.Instance().GetCurrentTime());
        if (isEndMenu)
            FlurryParam.Add("From", "end menu");
        else
            FlurryParam.Add("From", "pause menu");
        FlurryParam.Add("Available restarts", restartsCount.ToString());
    }

    public void flurryLevelFinished(bool isGoldTime, bool isMaxBrain)
    {
        Dictionary<string, string> FlurryParam = new Dictionary<string, string>();
        FlurryParam.Add("Name", Application.loadedLevelName);
        FlurryParam.Add("Time", Level_Manager.Instance().GetCurrentTime());
        FlurryParam.Add("Is Gold Time?", isGoldTime.ToString());
        FlurryParam.Add("Is Max Brain?", isMaxBrain.ToString());
    }

    #endregion

    public void flurryStartSession()
    {
    }

    public void OnApplicationQuit()
    {
        // Flushes every pending PlayerPrefs write, including the many setters above that never
        // call Save themselves.
        PlayerPrefs.Save();
    }

    public void EtceteraStartSession()
    {
    }
}
