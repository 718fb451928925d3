/*
 * A start device that spawns the level's zombies in two stages and reacts to deaths. Once spawn
 * and spawnSelected are set and Level_Manager has a zombie waiting, SpawnLevel1 plays Start, takes
 * that zombie and leaves strategic mode. After about one unpaused second, SpawnLevel2 runs Spawn,
 * which places the zombie and hands it input and camera focus. ZombieDied starts a one-second
 * countdown that ends in strategic mode or, with no zombies left, in the rescue pack menu.
 */
using System.Collections;
using UnityEngine;

public class ZombieSpawner : Machines {
    public enum dir { LEFT, RIGHT, BOTH }
    public AudioClip soundAction;
    /// <summary>
    /// It is static, so every spawner shares it; Start sets it to true, and the first spawn clears
    /// it after unpausing the in-game timer.
    /// </summary>
    static public bool firstRun = true;
    [HideInInspector]
    public bool RightSpawnDir = true; // true - spawn right, false - spawn left
    public Transform centerPoint;
    [HideInInspector]
    public bool firstZombieDied = false;
    /// <summary>
    /// LEFT and RIGHT set RightSpawnDir in Start; BOTH leaves it at its initial true.
    /// </summary>
    public dir defaultStart = dir.RIGHT;
    public int spawnNumber;
    public GameObject spawnPoint;                                                                                        
    public GameObject startSpawnParti;
    public ParticleSystem startParticle;

    public bool spawn;
    public bool spawnSelected;
    public GameObject startMarker01;
    public GameObject startMarker02;
    public GameObject startMarker03;

    public bool startSpawning;
    public bool keyLevel2;
    public bool keyLevel3;
    /// <summary>
    /// Counts seconds since SpawnLevel1, only while startSpawning is set and the device is not
    /// paused; SpawnLevel2 resets it to 0.
    /// </summary>
    public float spawningTimer;

    private bool countDown;
    private float timeAfterDeath = 1f;

    private ZombieObject zombieToSpawn;
    private animFade[] animFades = new animFade[3];

    //  DEBUG
    public bool freeChangeMode = true;
    public bool firstLaunch = true;

    public void Start() {
        // Runs the base Start before this class uses the inherited anim, WorldVersion and
        // temporaryVector helpers.
        base.Start();
        Level_Manager.Instance().startPoint = this;

        switch (WorldVersion)
        {
            case WVersion.Ver1: anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_4");
                break;
            case WVersion.Ver2: anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front");
                break;
            case WVersion.Ver3: anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_3");
                break;
            case WVersion.Ver4: anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_2");
                break;
        }

        anim.ForceAnimationEvent(0, 0);

        setTemporaryVector(transform.position, 16.5f, -24, 0f);
        GameObject marker = (GameObject)Instantiate(startMarker01, temporaryVector, Quaternion.identity);
        marker.transform.parent = transform;
        animFades[0] = marker.GetComponent<animFade>();
        setTemporaryVector(transform.position, 14.5f, -22, -0.1f);
        marker = (GameObject)Instantiate(startMarker03, temporaryVector, Quaternion.identity);
        marker.transform.parent = transform;
        animFades[1] = marker.GetComponent<animFade>();
        temporaryVector.z -= .1f;
        marker = (GameObject)Instantiate(startMarker02, temporaryVector, Quaternion.identity);
        marker.transform.parent = transform;
        animFades[2] = marker.GetComponent<animFade>();

        anim.Play("Idle");
        // GetComponentInChildren<Transform>() yields this object's own transform, so this finds a
        // child named ZombieSpawnPos and replaces any value set in the Inspector.
        centerPoint = GetComponentInChildren<Transform>().FindChild("ZombieSpawnPos");

        if (defaultStart == dir.LEFT) { RightSpawnDir = false; }
        if (defaultStart == dir.RIGHT) { RightSpawnDir = true; }

        for (int i = 0; i < 3; i++) {
            animFades[i].blinkBlinkBaby();
        }

        firstRun = true;

        startParticle = startSpawnParti.GetComponent<ParticleSystem>();

        // The particle is started only when Particle_Manager does not already have it, so it is
        // not started twice.
        if (!Particle_Manager.Instance().isParticle("startDevParticle")) {
            Particle_Manager.Instance().playParticle("startDevParticle", Vector3.zero, startParticle);
        }
    }

    private void Update() {
        
        // SpawnLevel1 clears spawn, so each request fires once; the first one also unpauses the
        // in-game timer.
        if (spawn && Level_Manager.Instance().getZombieToSpawn() != null && spawnSelected) {
            if (firstRun) { Level_Manager.Instance().timerInGame.pauseTimer = false; firstRun = false; }
            SpawnLevel1();
        }

        if (!anim.IsPlaying("Start") && !anim.IsPlaying("Idle")) {
            anim.Play("Idle");
        }

        // While the pause menu is open the countdown stands still; otherwise the HUD button
        // colliders are disabled every frame until it ends.
        if (countDown && !InGameHUD.Instance().isPauseMenuOpen) {
            timeAfterDeath -= Time.deltaTime;
            InGameHUD.Instance().DisableCollidersOnButtons();

            // If strategic mode was entered some other way, the countdown is dropped and the
            // buttons are enabled again.
            if( Level_Manager.Instance().isStrategicMode ) {
                InGameHUD.Instance().EnabledCollidersOnButtons();
                countDown = false;
                timeAfterDeath = 1f;
            }

            if (timeAfterDeath <= 0f) {
                InGameHUD.Instance().EnabledCollidersOnButtons();
                EnterStrategicMode();
                countDown = false;
                timeAfterDeath = 1f;
                CameraFollow.Instance().selectObject.ON();
            }
        }

        if (startSpawning) {
            // With keyLevel2 set and the timer starting at 0, about 60 unpaused frames at 60 fps
            // bring the timer to 1; SpawnLevel2 then runs and the return skips that frame's
            // increment.
            if ( keyLevel2 && spawningTimer >= 1f ) {
                SpawnLevel2();
                return;
            }            
            if (!isPaused)
                spawningTimer += Time.deltaTime;
        }
    }

    public void ShowMarker() {
        for (int i = 0; i < 3; ++i) {
            animFades[i].fade = false;
        }
    }

    public void HideMarker() {
        for (int i = 0; i < 3; ++i) {
            animFades[i].fade = true;
        }
    }

    /// <summary>
    /// Counts the kill and lowers the level's zombie total; unless the level is complete, it also
    /// starts the countdown that Update handles.
    /// </summary>
    private void ZombieDied() {
        AchievementManager.Killed();
        Game_Manager.IsZombieDeadOnLevel( true );
        Level_Manager.Instance().allZombiesOnLevel--;

        if ( !InGameHUD.Instance().isLevelComplete ) {
            countDown = true;
        }
    }

    private void EnterStrategicMode() {
        // Does nothing if strategic mode is already on. With zombies left it enters strategic mode
        // and may show the first-death panel; with none left it opens the rescue pack menu.
        if ( !Level_Manager.Instance().isStrategicMode ) {
            if ( Level_Manager.Instance().allZombiesOnLevel != 0 ) {
                Level_Manager.StrategicMode(true);
                if (Game_Manager.ShowFirstZombieKillPanel()) {
                    InGameHUD.Instance().hudWindowManager.ShowFirstDeadPanel();
                }
            } else {
                InGameHUD.Instance().RescuePackMenu();
            }
        }
    }

    /// <summary>
    /// All the work runs before the zero-second wait at the end, so it finishes inside the
    /// StartCoroutine call.
    /// </summary>
    IEnumerator Spawn() {     
        setTemporaryVector(spawnPoint.transform.position, 0f, -13.0f, .0f);
        zombieToSpawn.gameObject.SetActive(true);
        zombieToSpawn.transform.position = temporaryVector;
        ZombieObject zombie = zombieToSpawn;
        if (zombie) {

            if ( !zombie.iVaccumZombie )
                zombie.SetSpawner(this, RightSpawnDir);            
            
            // DLA VACUM ZOMBIE 
            if ( zombie.iVaccumZombie ) {
                // Vacuum zombies also take their walking direction from RightSpawnDir and start in
                // the FALLING state.
                if (RightSpawnDir) {
                    zombie.moveRight = true;
                } else {
                    zombie.moveRight = false;
                }
                zombie.SetSpawner(this, RightSpawnDir);
                zombie.SET(ZombieObject.st.FALLING);
            }

            CameraFollow.Instance().target = zombie.transform;

            Level_Manager.Instance().freeInputFor(zombie);
            zombie.pause();
            zombie.SaveRespPoint();
            
            // Wyciszenie dźwięków zombie, gdy użytkownik tego zażyczy
            foreach (AudioSource au in zombie.myAudioSources)
            {
                // Each of the zombie's audio sources is muted when the SFX setting is off.
                au.mute = !Level_Manager.Instance().soundStruc.playSFX;
            }

            setTemporaryVector(zombie.transform.position, 0f, 8f, -19f);
            Particle_Manager.Instance().playParticle("startDevParticle", temporaryVector, startParticle);            
        }
        yield return new WaitForSeconds(.0f);
    }

    private void SpawnLevel1() {
        anim.Stop();        
        anim.Play("Start");
        startSpawning = true;
        // Input and camera follow are released here; Spawn gives them to the new zombie about a
        // second later.
        Level_Manager.Instance().freeInputFor(null);
        CameraFollow.Instance().lastTarget = null;
        Level_Manager.Instance().curSpawnPoint = centerPoint;
        spawn = false;
        zombieToSpawn = Level_Manager.Instance().ZombieToSpawn();
		Level_Manager.StrategicMode(false);
        PlayClipDelayed( this.soundAction, false, 0.5f );
        keyLevel2 = true;
    }

    private void SpawnLevel2() {
        StartCoroutine( Spawn() );
        spawningTimer = 0f;
        startSpawning = false;
        keyLevel2 = false;
    }

    private void SpawnLevel3() {
        spawningTimer = 0f;
        startSpawning = false;
        keyLevel3 = false;
    }
}
