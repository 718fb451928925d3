using UnityEngine;
using SmoothMoves;

/// <summary>
/// Base of the level devices (the zombie spawner and the like). A machine registers itself in
/// Level_Manager.ListOfMachines, which pauses and mutes the machines with the zombies. Levels open
/// in the planning view, where objects stand still, so a machine starts paused; the switch to play
/// (Level_Manager.StopObjects) toggles it on.
/// </summary>
public class Machines : MonoBehaviour
{
	public enum WVersion { Ver1, Ver2, Ver3, Ver4 }

	public WVersion WorldVersion = WVersion.Ver1;
	public BoneAnimation anim;

	[HideInInspector]
	public bool isPaused;
	[HideInInspector]
	public AudioSource myAudioSource;

	protected Vector3 temporaryVector;

	protected virtual void Start()
	{
		if (anim == null)
			anim = GetComponentInChildren<BoneAnimation>();
		myAudioSource = GetComponent<AudioSource>();

		Level_Manager.Instance().ListOfMachines.Add(this);
		if (Level_Manager.Instance().isStrategicMode && !isPaused)
			pause();
	}

	public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
	{
		temporaryVector = baseV;
		temporaryVector.x += x;
		temporaryVector.y += y;
		temporaryVector.z += z;
	}

	/// <summary>
	/// Toggles between paused and running, like ZombieObject.pause(): each call flips isPaused, so
	/// calls must come in pairs. Paused machines hold their animation and mute their sound.
	/// </summary>
	public void pause()
	{
		isPaused = !isPaused;
		if (anim)
		{
			foreach (AnimationStateSM auS in anim)
				auS.speed = isPaused ? 0.0f : 1.0f;
		}
		if (myAudioSource != null)
		{
			// As with the zombies, sound comes back on resume only when SFX are enabled.
			if (isPaused)
				myAudioSource.mute = true;
			else if (Level_Manager.Instance().soundStruc.playSFX)
				myAudioSource.mute = false;
		}
	}

	/// <summary>
	/// Machines without an audio source play nothing.
	/// </summary>
	public void PlayClipDelayed(AudioClip c, bool looped, float delay)
	{
		if (myAudioSource == null)
			return;
		myAudioSource.volume = Sound_Manager.Instance().SfxVolume;
		myAudioSource.loop = looped;
		myAudioSource.clip = c;
		myAudioSource.PlayDelayed(delay);
	}
}
