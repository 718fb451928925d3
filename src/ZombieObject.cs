/*
 * Base behaviour for a moving character: Awake caches its components, Start registers it with the
 * level manager and leaves it inactive, and FixedUpdate calls the virtual Moving hook while
 * canMove is true. Derived classes override Moving, the collision hooks and FireSkill. This class
 * supplies the shared helpers: a state enum with IS/SET checks, facing flips that mirror the
 * collider and markers along X, a pause toggle that freezes and later restores physics, animation,
 * particles and sound, and the Die, Destroy and Vacuum removal paths that update the level,
 * resurrection and HUD singletons. The audio helpers pick AudioSources by index (0, 1 and 2), so
 * the object needs at least three, and the fade state set by FadeInClip and FadeOutClip only
 * advances when fadeUpdateProc runs. Many methods share the temporaryVector scratch field: each
 * writes it through setTemporaryVector and reads it straight away.
 */
using UnityEngine;
using SmoothMoves;
using System;
using System.Collections.Generic;

public class ZombieObject : MonoBehaviour
{
    public string zombieName;
    public GameObject zombieAnimationPrefab;
    public GameObject markerAnimationPrefab;

    public GameObject markerStrategicAnimationPrefab;
    public GameObject markerStartegicOtherAnimationPrefab;

    public float RespPointDist = 10f;

    /// <summary>
    /// Animation component read by the pix* wrappers, the material swaps, pause and
    /// HideBackpackProcedure. Nothing in this class assigns it, so it has to be set on the instance
    /// before any of those calls.
    /// </summary>
    protected BoneAnimation boneAnimationObject;

    [HideInInspector]
    public GameObject goRef;
    [HideInInspector]
    public GameObject markerRef;

    [HideInInspector]
    public GameObject markerStrategicRef;
    [HideInInspector]
    public GameObject markerStrategicOtherRef;

    public GameObject markerNormal;
    public GameObject markerSelected;

    /// <summary>
    /// ShowMarker and HideMarker write both slots, so both entries have to be filled before either
    /// method runs.
    /// </summary>
    protected animFade[] hidingMarkers = new animFade[2];

    [HideInInspector]
    public BoxCollider zombieBoxCollider;
    protected Rigidbody zombieRigidbody;

    protected RaycastHit hit;
    protected Ray ray;

    [HideInInspector]
    public GameObject cloneMoveParticle;
    [HideInInspector]
    public GameObject cloneMoveParticle2;
    [HideInInspector]
    public GameObject cloneAirParticle;

    [HideInInspector]
    public GameObject cloneZZZParticleLeft;
    [HideInInspector]
    public GameObject cloneZZZParticleRight;

    /// <summary>
    /// Working speed. Awake copies it from moveSpeed, pause sets it to zero, and resuming or Vacuum
    /// restores it from moveSpeed.
    /// </summary>
    [HideInInspector]
    public float moveSpeedVal;
    /// <summary>
    /// Working gravity, copied from selfGravity in Awake.
    /// </summary>
    [HideInInspector]
    public float selfGravityVal;
    [HideInInspector]
    public bool enableMarker;

    public bool teleFalling;
    public Material normalMaterial;
    public Material blueMaterial;

    /// <summary>
    /// Velocity saved when pause freezes the rigidbody and written back when the pause is lifted.
    /// </summary>
    private Vector3 velocityBackupVector;

    /// <summary>
    /// Scratch vector shared by many methods. Each caller fills it with setTemporaryVector and
    /// assigns it on the next line, so no value is meant to survive between calls.
    /// </summary>
    protected Vector3 temporaryVector;

    [HideInInspector]
    public CameraRegion zombieCameraRegion;

    [HideInInspector]
    public bool isCameraRegioned;

    [HideInInspector]
    public Vector3 zombieRegionDiffPos;
    [HideInInspector]
    public bool diffPosHighValue;

    public BoxCollider usedSpikeReference;

    /// <summary>
    /// The values are given explicitly, so reordering the names does not change the stored numbers
    /// of existing states.
    /// </summary>
    public enum st
    {
        NONE = 0,
        NONE2 = 1,
        CRASHED = 2,
        CRASHED_SPIKES_VERT = 3,
        CRASHED_SPIKES_HOR = 4,
        CRASHED_SPIKES_UP = 5,
        GROUNDED = 6,
        JUMPING = 7,
        FALLING = 8,
        WALL_VERT_RIGHT = 9,
        WALL_VERT_LEFT = 10,
        CELI_HOR = 11,
        SLENT_LEFT = 12,
        SLENT_RIGHT = 13,
        SLEEP = 14,
        WALL_BLOCK = 15,
        VACUUMED = 16,
    }

    /// <summary>
    /// Current state. It is written only through SET or a direct assignment, and no transition
    /// rules are enforced.
    /// </summary>
    public st zombieState;
    [HideInInspector]
    public bool moveRight;
    public ZombieSpawner spawn;
    public bool AnimationDebugLog;

    public bool isPaused;
    [HideInInspector]
    public bool isStopered;

    [HideInInspector]
    public bool freeInput;
    [HideInInspector]
    public bool crawlerTapInput;

    public float moveSpeed = 70.0f;
    public float jumpForce = 70.0f;
    public float selfGravity = 100.0f;

    public bool jumpEnabled = true;
    public float bounceZombieForce = 20f;

    [HideInInspector]
    public Vector3 moveDirection = Vector3.zero;

    public bool canMove = true;

    protected Transform myTransform;

    protected bool smoothTimer;

    [HideInInspector]
    public AudioSource myAudioSource;
    [HideInInspector]
    public AudioSource[] myAudioSources;

    private AudioSource fadeOutAudioSource;
    private AudioSource fadeInAudioSource;

    /// <summary>
    /// Mutators are put in the level's mutated list in Start and are not counted in
    /// allZombiesOnLevel.
    /// </summary>
    public bool isMutator;
    public bool delayedDeath;
    [HideInInspector]
    public RestrictionBeam delayedRA;

    [HideInInspector]
    public bool mutatorHack;

    [HideInInspector]
    public StoperBeam stopBeam;

    [HideInInspector]
    public bool isZombieNeutral;
    [HideInInspector]
    public bool isOnWall;
    [HideInInspector]
    public bool isZombieRight;

    /// <summary>
    /// Set by Vacuum and not cleared anywhere in this class.
    /// </summary>
    public bool iVaccumZombie = false;

    /// <summary>
    /// Caches the transform, collider, rigidbody and audio sources, and copies the tunable speed
    /// and gravity into their working fields. myAudioSource gets the SFX volume first. Then every
    /// source is given linear rolloff between 22 and 92 units, no looping and no play on awake.
    /// </summary>
    protected virtual void Awake()
    {
        myTransform = transform;

        moveSpeedVal = moveSpeed;
        selfGravityVal = selfGravity;

        zombieBoxCollider = (BoxCollider)GetComponent(typeof(BoxCollider));
        zombieRigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));

        myAudioSources = GetComponents<AudioSource>();
        myAudioSource = GetComponent<AudioSource>();

        // Setting AudioSources parameters
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        foreach (AudioSource audS in myAudioSources)
        {
            audS.rolloffMode = AudioRolloffMode.Linear;
            audS.volume = Sound_Manager.Instance().SfxVolume;
            audS.minDistance = 22f;
            audS.maxDistance = 92f;
            audS.loop = false;
            audS.playOnAwake = false;
        }
    }

    /// <summary>
    /// Resets the world rotation of the animation object only. goRef and the collider keep their
    /// current orientation.
    /// </summary>
    public void SetRotationAnimToZero()
    {
        boneAnimationObject.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Deactivates the object, so it stays inactive until other code calls SetActive(true), unless
    /// mutatorHack reactivates it at the end. The deadSkull particle is played once at the origin
    /// if the particle manager does not yet know it, so that later Die and Destroy calls can play
    /// it by name.
    /// </summary>
    protected virtual void Start()
    {
        gameObject.SetActive(false);
        if (!Particle_Manager.Instance().isParticle("deadSkull"))
            Particle_Manager.Instance().playParticle("deadSkull", Vector3.zero, Particle_Manager.Instance().particleSkull);

        if (!isMutator)
        {
            Level_Manager.Instance().allZombiesOnLevel++;
            Level_Manager.Instance().curZombies.Add(this);
        }
        else
            Level_Manager.Instance().ListOfMutatedZombies.Add(this);

        if (mutatorHack)
            gameObject.SetActive(true);
    }

    /// <summary>
    /// Physics-rate tick. In this class Moving is empty, so all motion comes from overrides, and
    /// canMove false stops them.
    /// </summary>
    private void FixedUpdate()
    {
        if (canMove)
            Moving();
    }

    /// <summary>
    /// Overwrites all three components of the scratch vector.
    /// </summary>
    public void setTemporaryVector(float x, float y, float z)
    {
        temporaryVector.x = x;
        temporaryVector.y = y;
        temporaryVector.z = z;
    }
    /// <summary>
    /// Starts from baseV and adds the offsets. For example, baseV (5, 2, 0) with offsets (0, 13,
    /// -7.9) gives (5, 15, -7.9), which is how Destroy places the dead marker above the body.
    /// </summary>
    public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
    {
        temporaryVector = baseV;
        temporaryVector.x += x;
        temporaryVector.y += y;
        temporaryVector.z += z;
    }

    public virtual void ShowMarker()
    {
        for (int i = 0; i < 2; i++)
            hidingMarkers[i].fade = false;
    }

    public virtual void HideMarker()
    {
        for (int i = 0; i < 2; i++)
            hidingMarkers[i].fade = true;
    }

    /// <summary>
    /// In the base class a skill only advances the audio fades. An override that drops the base
    /// call also stops FadeInClip and FadeOutClip from progressing unless it calls fadeUpdateProc
    /// itself.
    /// </summary>
    public virtual void FireSkill()
    {
        fadeUpdateProc();
    }

    public virtual void Moving()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
    }

    /// <summary>
    /// Not virtual. Leaving any contact clears isOnWall, but only while the level is in
    /// resurrection mode.
    /// </summary>
    public void OnCollisionExit(Collision collision)
    {
        if (Level_Manager.Instance().isResurrectionMode)
        {
            isOnWall = false;
        }
    }

    /// <summary>
    /// Empty hooks that derived classes override to react to each kind of contact.
    /// </summary>
    public virtual void CollideSpikes()
    { }
    public virtual void CollideSpikesVertical()
    { }
    public virtual void CollideSpikesUpper()
    { }
    public virtual void CollideWallVertical()
    { }
    public virtual void CollideFloor()
    { }
    public virtual void CollideCeiling()
    { }
    public virtual void CollideAnotherZombie()
    { }

    public virtual void ZombieRemove(int i)
    { }

    public virtual void UserTrigger(UserTriggerEvent triggerEvent)
    {
    }

    /// <summary>
    /// Takes the level's start point as the spawner. The overload below takes an explicit spawner
    /// and a facing.
    /// </summary>
    public void SetSpawner()
    {
        spawn = Level_Manager.Instance().startPoint;
    }

    /// <summary>
    /// Counts CRASHED and the horizontal and vertical spike crashes as crashed. CRASHED_SPIKES_UP
    /// is not included, and pause and Die handle it separately.
    /// </summary>
    public bool IS_CRASHED_ALL()
    {
        if ((IS(st.CRASHED)) || (IS(st.CRASHED_SPIKES_HOR)) || (IS(st.CRASHED_SPIKES_VERT)))
            return true;
        return false;
    }
    public bool IS(st state)
    {
        if (zombieState == state)
            return true;
        return false;
    }
    /// <summary>
    /// Plain assignment with no transition check. Calling it with the current state changes
    /// nothing.
    /// </summary>
    public void SET(st state)
    {
        zombieState = state;
    }
    public void DBG()
    {
        Debug.Log("Current state: " + zombieState);
    }

    /// <summary>
    /// Ignored while crashed or held by a stop beam. Otherwise it toggles moveRight and turns goRef
    /// half a turn (PI radians, because this RotateAround overload takes radians). The collider
    /// centre and the markers are then mirrored in X so they stay on the correct side. For example,
    /// centre (1.5, 2, 0) becomes (-1.5, 2, 0).
    /// </summary>
    public virtual void OppositeDirection()
    {
        if (IS_CRASHED_ALL() || (stopBeam != null))
            return;

        if (moveRight == true)
        //jeśli ustawiony w prawo, to obróć w lewo
        {
            moveRight = false;
            goRef.transform.RotateAround(Vector3.up, Mathf.PI);
        }
        //jeśli ustawiony w lewo, to obróć w prawo
        else
        {
            moveRight = true;
            goRef.transform.RotateAround(Vector3.down, Mathf.PI);
        }

        setTemporaryVector(zombieBoxCollider.center.x * -1.0f, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
        zombieBoxCollider.center = temporaryVector;
        if (markerRef != null)
        {
            setTemporaryVector(markerRef.transform.localPosition.x * -1.0f, markerRef.transform.localPosition.y, markerRef.transform.localPosition.z);
            markerRef.transform.localPosition = temporaryVector;
        }
        if (markerStrategicRef)
        {
            setTemporaryVector(markerStrategicRef.transform.localPosition.x * -1.0f, markerStrategicRef.transform.localPosition.y, markerStrategicRef.transform.localPosition.z);
            markerStrategicRef.transform.localPosition = temporaryVector;
            // The second strategic marker copies the first one's mirrored position instead of
            // being mirrored separately.
            markerStrategicOtherRef.transform.localPosition = markerStrategicRef.transform.localPosition;
        }

        beLittleSmootherX();
    }

    /// <summary>
    /// The right branch turns goRef half a turn about its local down axis and sets moveRight. The
    /// left branch mirrors only the collider centre, leaves the markers and goRef alone, and does
    /// not change moveRight.
    /// </summary>
    public void rotateZombie(bool RightSpawnDir)
    {
        if (RightSpawnDir)
        {
            goRef.transform.RotateAroundLocal(Vector3.down, Mathf.PI);
            moveRight = true;
        }

        else
        {
            setTemporaryVector(zombieBoxCollider.center.x * -1.0f, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
            zombieBoxCollider.center = temporaryVector;
        }

        beLittleSmootherX();
        
    }

    /// <summary>
    /// Facing right sets an absolute 180 degree Y rotation, so repeated calls do not accumulate.
    /// Facing left mirrors the collider and both marker kinds the way OppositeDirection does. The
    /// spawner is recorded last.
    /// </summary>
    public virtual void SetSpawner(ZombieSpawner zs, bool RightSpawnDir)
    {
        if (RightSpawnDir)
        {
            goRef.transform.rotation = Quaternion.Euler(0, 180, 0);
            moveRight = true;
        }

        else
        {
            setTemporaryVector(zombieBoxCollider.center.x * -1.0f, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
            zombieBoxCollider.center = temporaryVector;
            if (markerRef != null)
            {
                setTemporaryVector(markerRef.transform.localPosition.x * -1.0f, markerRef.transform.localPosition.y, markerRef.transform.localPosition.z);
                markerRef.transform.localPosition = temporaryVector;
            }

            setTemporaryVector(markerStrategicRef.transform.localPosition.x * -1.0f, markerStrategicRef.transform.localPosition.y, markerStrategicRef.transform.localPosition.z);
            markerStrategicRef.transform.localPosition = temporaryVector;
            markerStrategicOtherRef.transform.localPosition = markerStrategicRef.transform.localPosition;
        }
        beLittleSmootherX();
        spawn = zs;
    }

    /// <summary>
    /// Only applies to the player-controlled path (freeInput). For two specific names it slows the
    /// camera follow to 0.3 or 0.5 and raises smoothTimer. Other names leave the camera unchanged.
    /// </summary>
    public void beLittleSmootherX()
    {
        if (!freeInput)
            return;
        if (zombieName == "ZombieRunner")
        {
            CameraFollow.Instance().smoothTime = 0.3f;
            smoothTimer = true;
        }
        if (zombieName == "ZombieGas")
        {
            CameraFollow.Instance().smoothTime = 0.5f;
            smoothTimer = true;
        }

    }

    /// <summary>
    /// Setting CRASHED makes later Destroy calls return at once and blocks OppositeDirection, so
    /// reaching the finish does not count as a death.
    /// </summary>
    public void ZombieOnFinishPoint()
    {
        gameObject.SetActive(false);
        CameraFollow.Instance().target = null;
        SET(st.CRASHED);
    }

    /// <summary>
    /// Places a relative to b, keeping a's own Z. The X offset flips sign with facing. For example,
    /// b at (10, 4) with x=2 and y=1 puts a at (8, 5) when moveRight is true and at (12, 5) when it
    /// is false.
    /// </summary>
    public void ObjectsOffset(float x, float y, Transform a, Transform b)
    {
        float offsetX;
        if (moveRight)
        {
            offsetX = -x;
        }
        else
        {
            offsetX = x;
        }

        setTemporaryVector(b.position.x + offsetX, b.position.y + y, a.position.z);
        a.position = temporaryVector;
    }

    /// <summary>
    /// Each of these three setters replaces the whole constraint mask. After this call only X and Y
    /// movement are free, so any earlier X or Y freeze is lost. pause uses this call when resuming.
    /// </summary>
    public void UnFreezeConstraits()
    {
        zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation |
                                      RigidbodyConstraints.FreezePositionZ;
    }

    public void FreezeXConstraits()
    {
        zombieRigidbody.constraints = RigidbodyConstraints.FreezePositionX |
                                      RigidbodyConstraints.FreezeRotation |
                                      RigidbodyConstraints.FreezePositionZ;
    }

    public void FreezeYConstraits()
    {
        zombieRigidbody.constraints = RigidbodyConstraints.FreezePositionY |
                                      RigidbodyConstraints.FreezeRotation |
                                      RigidbodyConstraints.FreezePositionZ;
    }

    /// <summary>
    /// Swaps the normal material for the blue one on the animation. Only normalMaterial is checked;
    /// blueMaterial is passed as it is.
    /// </summary>
    public void BluePrintMaterial()
    {
        if (normalMaterial != null)
            boneAnimationObject.SwapMaterial(normalMaterial, blueMaterial);
        else
            Debug.Log(gameObject.name + " nie ma materialu");
    }

    /// <summary>
    /// Swapping the normal material with itself restores the normal look. The marker is then
    /// re-enabled only if the character is not crashed, markers are enabled, the marker exists and
    /// the RAM usage limit flag is off.
    /// </summary>
    public void NormalMaterial()
    {
        if (normalMaterial != null)
            boneAnimationObject.SwapMaterial(normalMaterial, normalMaterial);
        else
            Debug.Log(gameObject.name + " nie ma materialu");
        if (IS_CRASHED_ALL())
            return;

        if ((enableMarker) && (markerRef != null))
        {
            if (Game_Manager.getRamUsageLimit() == false)
                markerRef.SetActive(true);
        }
    }

    /// <summary>
    /// The pix* wrappers forward to the bone animation. When AnimationDebugLog is on they first log
    /// the call type, the clip and the current state.
    /// </summary>
    public void pixPlay(string anim)
    {
        if (AnimationDebugLog == true)
        {
            Debug.Log("Animacja: " + "Play" + ", " + anim + ", " + "State: " + zombieState);
        }
        boneAnimationObject.Play(anim);
    }

    /// <summary>
    /// Queues the clip to play after the current one instead of cutting to it.
    /// </summary>
    public void pixPlayQue(string anim)
    {
        if (AnimationDebugLog == true)
        {
            Debug.Log("Animacja: " + "PlayQueued" + ", " + anim + ", " + "State: " + zombieState);
        }
        boneAnimationObject.PlayQueued(anim);
    }

    public void pixCross(string anim)
    {
        if (AnimationDebugLog == true)
        {
            Debug.Log("Animacja: " + "Cross" + ", " + anim + ", " + "State: " + zombieState);
        }
        boneAnimationObject.CrossFade(anim);
    }

    /// <summary>
    /// Reports whether the named clip is currently playing on the bone animation.
    /// </summary>
    public bool pixIsp(string anim)
    {
        return boneAnimationObject.IsPlaying(anim);
    }

    /// <summary>
    /// Toggles pause. Each call flips isPaused, so calls must be paired. The rigidbody check also
    /// covers the case where Die has destroyed the rigidbody, because Unity's bool test on a
    /// destroyed component is false.
    /// </summary>
    public void pause()
    {
        if (isPaused)
        {
            if (zombieRigidbody)
            {
                // On resume, constraints go back to the rotation and Z freeze, and the saved
                // velocity is written back.
                UnFreezeConstraits();
                zombieRigidbody.velocity = velocityBackupVector;
                // An upward spike crash keeps its working speed at zero after resuming.
                if (!IS(st.CRASHED_SPIKES_UP))
                {
                    moveSpeedVal = moveSpeed;
                }
            }
            foreach (AnimationStateSM auS in boneAnimationObject)
            {
                auS.speed = 1.0f;
            }

            if (cloneMoveParticle)
                cloneMoveParticle.GetComponent<ParticleSystem>().Play();
            if (cloneAirParticle)
            {
                cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = true;
                cloneAirParticle.GetComponent<ParticleSystem>().Play();
            }

            // Sound is unmuted only when SFX are enabled for the level. Otherwise the sources stay
            // muted after the pause.
            if (Level_Manager.Instance().soundStruc.playSFX)
            {
                foreach (AudioSource audS in myAudioSources)
                    audS.mute = false;
            } 

            isPaused = false;
        }
        else
        {
            if (zombieRigidbody)
            {
                // The velocity is saved before FreezeAll so that resuming can restore the motion.
                velocityBackupVector = zombieRigidbody.velocity;
                zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
            moveSpeedVal = 0.0f;
            if (boneAnimationObject)
            {
                foreach (AnimationStateSM auS in boneAnimationObject)
                {
                    auS.speed = 0.0f;
                }
            }

            if (cloneMoveParticle)
                if (!isStopered)
                    cloneMoveParticle.GetComponent<ParticleSystem>().Pause();
            if (cloneAirParticle)
                if (!isStopered)
                {
                    cloneAirParticle.GetComponent<ParticleSystem>().Pause();
                    // Emission is turned off here and resume turns it back on.
                    cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = false;
                }

            foreach (AudioSource  audS in myAudioSources)
            {
                audS.mute = true;
            }

            isPaused = true;
        }
    }

    /// <summary>
    /// Moves the character from the active list to the dead list, records where and how it died for
    /// resurrection mode, and hides its markers. It does not set a state or deactivate the object;
    /// Destroy does both.
    /// </summary>
    public virtual void Die()
    {
        Level_Manager.Instance().removeFromListOfActiveZombies(this);

        Level_Manager.Instance().ListOfDeadZombiesOnLevel.Add(this);

        if (!isZombieNeutral)
        {
            ResurrectionMode.Instance().LastDeadPosition = myTransform.position;
            ResurrectionMode.Instance().LastDeadMoveRight = moveRight;
            ResurrectionMode.Instance().LastDeadName = zombieName;
            ResurrectionMode.Instance().LastDeadZombieState = zombieState;
            ResurrectionMode.Instance().isFirstBlood = true;
            ResurrectionMode.Instance().isLastDeadWasRemove = false;
            ResurrectionMode.Instance().whoIsDead = this;
            ResurrectionMode.Instance().ShowIcon();

            // The dead marker and skull go 7.9 units toward the camera on Z at the body's
            // position. Destroy uses the same Z offset but raises them 13 units.
            setTemporaryVector(myTransform.position, 0.0f, 0.0f, -7.9f);
            ResurrectionMode.Instance().deadMarker.SetActive(true);
            ResurrectionMode.Instance().deadMarker.transform.position = temporaryVector;
            Particle_Manager.Instance().playParticle("deadSkull", temporaryVector, Particle_Manager.Instance().particleSkull);
        }

        // On upward spikes the rigidbody is kept. In every other state it is destroyed, which
        // later rigidbody checks in pause rely on.
        if (!IS(st.CRASHED_SPIKES_UP))
            Destroy(zombieRigidbody);

        if (markerRef != null)
        {
            markerRef.SetActive(false);
        }
        if (markerStrategicRef != null)
        {
            markerStrategicRef.SetActive(false);
        }
        if (markerStrategicOtherRef != null)
        {
            markerStrategicOtherRef.SetActive(false);
        }

        // The player-controlled character reports its death to its spawner by message. Other
        // characters lower the level's zombie count instead.
        if (freeInput)
            spawn.SendMessage("ZombieDied");
        else
            Level_Manager.Instance().allZombiesOnLevel--;
    }

    /// <summary>
    /// Calls with no arguments land here, not on Unity's Object.Destroy. The early return on
    /// CRASHED makes a repeated call do nothing. The two side-spike states mean Die has already
    /// listed the body as dead, so it is taken off that list; any other state takes it off the
    /// active list.
    /// </summary>
    public void Destroy()
    {
        if (IS(st.CRASHED))
            return;

        if ((IS(st.CRASHED_SPIKES_HOR)) || (IS(st.CRASHED_SPIKES_VERT)))
            Level_Manager.Instance().ListOfDeadZombiesOnLevel.Remove(this);
        else
            Level_Manager.Instance().removeFromListOfActiveZombies(this);

        gameObject.SetActive(false);
        
        if (!isZombieNeutral)
        {
            ResurrectionMode.Instance().LastDeadPosition = myTransform.position;
            ResurrectionMode.Instance().LastDeadMoveRight = moveRight;
            ResurrectionMode.Instance().LastDeadName = zombieName;
            ResurrectionMode.Instance().LastDeadZombieState = zombieState;
            ResurrectionMode.Instance().isFirstBlood = true;
            // Unlike Die, this records that the last death was a removal.
            ResurrectionMode.Instance().isLastDeadWasRemove = true;
            ResurrectionMode.Instance().ShowIcon();

            // The delayed-death flag and its beam are passed to resurrection mode, and the flag is
            // reset when not set, so a stale value from an earlier death is not kept.
            if (delayedDeath)
            {
                ResurrectionMode.Instance().zombieDelayedDeath = true;
                ResurrectionMode.Instance().zombieDelayedRA = delayedRA;
            }
            else
                ResurrectionMode.Instance().zombieDelayedDeath = false;

            setTemporaryVector(myTransform.position, 0.0f, 13.0f, -7.9f);
            ResurrectionMode.Instance().deadMarker.SetActive(true);
            ResurrectionMode.Instance().deadMarker.transform.position = temporaryVector;
            Particle_Manager.Instance().playParticle("deadSkull", temporaryVector, Particle_Manager.Instance().particleSkull);
        }

        if (stopBeam != null)
        {
            stopBeam.freezOnZombie.gameObject.SetActive(false);
        }

        // CRASHED is set only after the bookkeeping above. Setting it earlier would make that
        // bookkeeping record CRASHED as the last dead state.
        SET(st.CRASHED);
        if (freeInput)
        {
            // Detaches the sound listener so it is not disabled along with this character.
            Level_Manager.Instance().SoundListener.transform.parent = null;
            CameraFollow.Instance().target = null;
            spawn.SendMessage("ZombieDied");
        }
        else
            Level_Manager.Instance().allZombiesOnLevel--;
    }
    /// <summary>
    /// Sends the character 1000 units back in Z behind the start point's centre and adds one to the
    /// level's counter for its type by name; unknown names add to no counter. It then puts the
    /// character back in curZombies, takes it off the active list, resets speed and velocity, runs
    /// one Moving step and re-enables its particle children while still active, and finally
    /// deactivates it and refreshes the HUD.
    /// </summary>
    public void Vacuum()
    {
        iVaccumZombie = true;
        setTemporaryVector(Level_Manager.Instance().startPoint.centerPoint.position, 0.0f, 0.0f, -1000.0f);
        transform.position = temporaryVector;

        if (freeInput)
            CameraFollow.Instance().target = null;

        switch (zombieName)
        {
            case "ZombieRunner":
                Level_Manager.Instance().runner_Amt++;
                break;
            case "ZombieCrawler":
                Level_Manager.Instance().crawler_Amt++;
                break;
            case "ZombieGas":
                Level_Manager.Instance().gas_Amt++;
                break;
            case "ZombieSleepwalker":
                Level_Manager.Instance().sleep_Amt++;
                break;
            default:
                break;
        }

        if (freeInput)
        {
            Level_Manager.Instance().SoundListener.transform.parent = null;
            CameraFollow.Instance().target = null;
        }

        Level_Manager.Instance().curZombies.Add(this);
        Level_Manager.Instance().removeFromListOfActiveZombies(this);

        moveSpeedVal = moveSpeed;
        zombieRigidbody.velocity = Vector3.zero;
        Moving();
        if (cloneAirParticle != null)
            cloneAirParticle.SetActive(true);
        if (cloneMoveParticle != null)
            cloneMoveParticle.SetActive(true);
        if (cloneMoveParticle2 != null)
            cloneMoveParticle2.SetActive(true);
        gameObject.SetActive(false);

        InGameHUD.Instance().UpdateZombieStat();
    }

    /// <summary>
    /// Hides four named bones on the animation.
    /// </summary>
    public void HideBackpackProcedure()
    {
        boneAnimationObject.HideBone("plecak", true);
        boneAnimationObject.HideBone("antenka", true);
        boneAnimationObject.HideBone("kabel1", true);
        boneAnimationObject.HideBone("kabel2", true);
    }

    /// <summary>
    /// Space or the Jump button counts at once. Otherwise each non-main camera under the strategic
    /// mode casts a ray through the mouse. The crawler needs a fresh press this frame, while the
    /// others accept a held mouse button. The input counts only when the ray hits nothing within
    /// 1000 units, so clicks on colliders are ignored.
    /// </summary>
    public bool actionInput()
    {
        if ((Input.GetKeyDown(KeyCode.Space)) || (Input.GetButtonDown("Jump")))
            return true;

        Camera[] allCams = Level_Manager.Instance().strategicMode.GetComponentsInChildren<Camera>();
        foreach (Camera cam in allCams)
        {
            if (!cam.CompareTag("MainCamera"))
            {
                Ray camRay = cam.ScreenPointToRay(Input.mousePosition);
                if (zombieName == "ZombieCrawler")
                {
                    if (Input.GetMouseButtonDown(0) || (Input.GetButtonDown("Jump")))
                    {
                        if (!Physics.Raycast(camRay, out hit, 1000.0f))
                            return true;
                    }
                }
                else
                {
                    if (Input.GetMouseButton(0))
                    {
                        if (!Physics.Raycast(camRay, out hit, 1000.0f))
                            return true;
                    }
                }
            }
        }
        return false;
    }

    #region AUDIO

    /// <summary>
    /// The loop runs once, so only source 0 is checked. It is returned if idle; otherwise the
    /// result is null.
    /// </summary>
    public AudioSource getFreeAudio()
    {
        for (int i = 0; i < 1; i++)
        {
            if (!myAudioSources[i].isPlaying)
                return myAudioSources[i];
        }

        return null;
    }
    /// <summary>
    /// Returns the first playing source in component order, or null if none is playing.
    /// </summary>
    public AudioSource getCurrAudio()
    {
        foreach (AudioSource aus in myAudioSources)
        {
            if (aus.isPlaying)
                return aus;
        }
        return null;
    }
    /// <summary>
    /// Uses source 0 at the current SFX volume. Clearing fadeOutAudioSource stops any fade-out from
    /// progressing, on whichever source it was running.
    /// </summary>
    public void PlayClip(AudioClip c, bool looped)
    {
        myAudioSource = myAudioSources[0];
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        fadeOutAudioSource = null;
        if (looped)
            myAudioSource.loop = true;
        else
            myAudioSource.loop = false;

        myAudioSource.clip = c;
        myAudioSource.Play();
    }

    /// <summary>
    /// Picks a random clip. Random.Range with ints excludes the upper bound, so the index is 0 to
    /// Length-1. An empty array makes even index 0 out of range.
    /// </summary>
    public void PlayClip(AudioClip[] c, bool looped)
    {
        myAudioSource = myAudioSources[0];
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        fadeOutAudioSource = null;
        if (looped)
            myAudioSource.loop = true;
        else
            myAudioSource.loop = false;

        myAudioSource.clip = c[UnityEngine.Random.Range(0, c.Length)];
        myAudioSource.Play();
    }

    /// <summary>
    /// Same as PlayClip, but playback starts after the given number of seconds.
    /// </summary>
    public void PlayClipDelayed(AudioClip c, bool looped, float delay)
    {
        myAudioSource = myAudioSources[0];
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        fadeOutAudioSource = null;
        if (looped)
            myAudioSource.loop = true;
        else
            myAudioSource.loop = false;

        myAudioSource.clip = c;
        myAudioSource.PlayDelayed(delay);
    }

    /// <summary>
    /// One-shot sound on source 2. panLevel 0 plays it as 2D for the player-controlled character,
    /// and 1 plays it fully positional. Pitch is reset to 1 each time.
    /// </summary>
    public void PlayOneClip(AudioClip c)
    {
        myAudioSource = myAudioSources[2];
        myAudioSource.pitch = 1.0f;
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        if (freeInput)
            myAudioSource.panLevel = 0.0f;
        else
            myAudioSource.panLevel = 1.0f;
        myAudioSource.clip = c;
        myAudioSource.loop = false;
        myAudioSource.Play();
    }
    public void PlayOneClip(AudioClip[] c)
    {
        myAudioSource = myAudioSources[2];
        myAudioSource.pitch = 1.0f;
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        if (freeInput)
            myAudioSource.panLevel = 0.0f;
        else
            myAudioSource.panLevel = 1.0f;
        myAudioSource.clip = c[UnityEngine.Random.Range(0, c.Length)];
        myAudioSource.loop = false;
        myAudioSource.Play();
    }

    /// <summary>
    /// Same as PlayOneClip but on source 1, which is also FadeInClip's fallback, so the two can
    /// take over the same source.
    /// </summary>
    public void PlayOneClip2(AudioClip c)
    {
        myAudioSource = myAudioSources[1];
        myAudioSource.pitch = 1.0f;
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        if (freeInput)
            myAudioSource.panLevel = 0.0f;
        else
            myAudioSource.panLevel = 1.0f;
        myAudioSource.clip = c;
        myAudioSource.loop = false;
        myAudioSource.Play();
    }
    public void PlayOneClip2(AudioClip[] c)
    {
        myAudioSource = myAudioSources[1];
        myAudioSource.pitch = 1.0f;
        myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
        if (freeInput)
            myAudioSource.panLevel = 0.0f;
        else
            myAudioSource.panLevel = 1.0f;
        myAudioSource.clip = c[UnityEngine.Random.Range(0, c.Length)];
        myAudioSource.loop = false;
        myAudioSource.Play();
    }

    /// <summary>
    /// Matches by clip name, so any source holding a different clip asset with the same name is
    /// stopped too.
    /// </summary>
    public void StopClip(AudioClip c)
    {
        foreach (AudioSource audS in myAudioSources)
        {
            if ((audS.clip != null) && (audS.clip.name == c.name))
                audS.Stop();
        }
    }

    public void StopClip(AudioClip[] c)
    {
        foreach (AudioSource audS in myAudioSources)
            for (int i = 0; i < c.Length; i++)
            {
                if ((audS.clip != null) && (audS.clip.name == c[i].name))
                {
                    audS.Stop();
                    // One match is enough for this source; the other sources are still checked.
                    break;
                }
            }
    }

    /// <summary>
    /// Only sources that are playing are compared, by clip name.
    /// </summary>
    public bool isClipPlaying(AudioClip c)
    {
        foreach (AudioSource audS in myAudioSources)
        {
            if (audS.isPlaying)
            {
                if (audS.clip.name == c.name)
                    return true;
            }
        }
        return false;
    }

    public bool isClipPlaying(AudioClip[] c)
    {
        foreach (AudioSource audS in myAudioSources)
        {
            for (int i = 0; i < c.Length; i++)
            {
                // As in the single-clip overload, a finished source holding a matching clip does
                // not count.
                if (audS.isPlaying && (audS.clip != null) && (audS.clip.name == c[i].name))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Starts the clip at volume 0 on source 0 if it is idle, otherwise on source 1. fadeUpdateProc
    /// then raises it to full volume 1, not to the SFX setting.
    /// </summary>
    public void FadeInClip(AudioClip ac, bool looped)
    {
        fadeInAudioSource = getFreeAudio();
        if (fadeInAudioSource == null)
            fadeInAudioSource = myAudioSources[1];
        if (freeInput)
            fadeInAudioSource.panLevel = 0.0f;
        else
            fadeInAudioSource.panLevel = 1.0f;
        fadeInAudioSource.volume = 0.0f;
        fadeInAudioSource.loop = looped;
        fadeInAudioSource.clip = ac;
        fadeInAudioSource.Play();
    }

    /// <summary>
    /// Matches by reference, unlike StopClip. If several sources hold the clip, the last one
    /// becomes the fade-out target. Looping is turned off so the clip can end.
    /// </summary>
    public void FadeOutClip(AudioClip c)
    {
        foreach (AudioSource audS in myAudioSources)
        {
            if ((audS.clip != null) && (audS.clip == c))
            {
                fadeOutAudioSource = audS;
                fadeOutAudioSource.loop = false;
            }
        }
    }

    /// <summary>
    /// The old clip is marked for fading out before the new one starts. Both then move only as
    /// fadeUpdateProc is called.
    /// </summary>
    public void CrossfadeClip(AudioClip ac, AudioClip bc, bool isBcLooped)
    {
        FadeOutClip(ac);
        FadeInClip(bc, isBcLooped);
    }

    /// <summary>
    /// Each call moves volumes by one frame's deltaTime, so a fade takes about one second per unit
    /// of volume. For example, from 0.8 at 60 fps it takes about 48 calls. At 0 the fading-out
    /// source is stopped and released. At 1 the fading-in source is clamped and released.
    /// </summary>
    public void fadeUpdateProc()
    {
        if (fadeOutAudioSource != null)
        {
            fadeOutAudioSource.volume -= Time.deltaTime;

            if (fadeOutAudioSource.volume <= 0)
            {
                fadeOutAudioSource.Stop();
                fadeOutAudioSource = null;
            }
        }

        if (fadeInAudioSource != null)
        {
            fadeInAudioSource.volume += Time.deltaTime;

            if (fadeInAudioSource.volume >= 1)
            {
                fadeInAudioSource.volume = 1;
                fadeInAudioSource = null;
            }
        }
    }

    /// <summary>
    /// Stops every source on this object. Mute and fade state are left as they are.
    /// </summary>
    public void StopAllClip()
    {
        foreach (var audS in myAudioSources)
        {
            audS.Stop();
        }
    }

    /// <summary>
    /// Reuses the first idle source in the level's shared pool, or creates a new TempAudio object
    /// and adds it to the pool. Unlike the array overload, this one plays even when SFX are
    /// disabled. A reused source keeps the distances of whichever overload created it (22/92 or
    /// 12/60).
    /// </summary>
    public AudioSource PlayClipAt(AudioClip clip, Vector3 pos)
    {
        AudioSource aud = null;
        GameObject audioObject = null;

        if (Level_Manager.Instance().TempAudioPool.Count != 0)
        {
            foreach (AudioSource audS in Level_Manager.Instance().TempAudioPool)
            {
                if (!audS.isPlaying)
                {
                    audioObject = audS.gameObject;
                    aud = audS;
                    break;
                }
            }
        }
        if (aud == null)
        {
            audioObject = new GameObject("TempAudio");
            aud = audioObject.AddComponent<AudioSource>();
            aud.minDistance = 22.0f;
            aud.maxDistance = 92.0f;
            aud.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aud);
        }

        audioObject.transform.position = pos;
        aud.clip = clip;
        aud.volume = Sound_Manager.Instance().SfxVolume;
        aud.Play();
        return aud;
    }

    /// <summary>
    /// Returns null when SFX are disabled, so callers have to handle a null result. New pooled
    /// sources here get shorter hearing distances of 12 to 60 units.
    /// </summary>
    public AudioSource PlayClipAt(AudioClip[] clip, Vector3 pos)
    {
        if (!Level_Manager.Instance().soundStruc.playSFX)
        {
            return null;
        }

        AudioSource aud = null;
        GameObject audioObject = null;
        if (Level_Manager.Instance().TempAudioPool.Count != 0)
        {
            foreach (AudioSource audS in Level_Manager.Instance().TempAudioPool)
            {
                if (!audS.isPlaying)
                {
                    audioObject = audS.gameObject;
                    aud = audS;
                    break;
                }
            }
        }
        if (aud == null)
        {
            audioObject = new GameObject("TempAudio");
            aud = audioObject.AddComponent<AudioSource>();
            aud.minDistance = 12.0f;
            aud.maxDistance = 60.0f;
            aud.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aud);
        }

        audioObject.transform.position = pos;

        int rInt = UnityEngine.Random.Range(0, clip.Length);

        aud.clip = clip[rInt];
        aud.volume = Sound_Manager.Instance().SfxVolume;
        
        aud.Play();
        return aud;
    }
    #endregion

    /// <summary>
    /// Empty hook that derived classes override when a brain is collected.
    /// </summary>
    public virtual void brainCollect()
    { }

    public void SaveRespPoint()
    {
    }
}
