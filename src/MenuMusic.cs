/*
 * Starts menu music after a 0.2 second delay, choosing the clip from Game_Manager's back-to-menu
 * value. Until StartMusicFading is called, Update makes the volume follow Sound_Manager's music
 * volume; after that call it fades out linearly.
 */
using UnityEngine;
using System.Collections;

public class MenuMusic : MonoBehaviour
{
	private AudioSource myAudioSource;
	public bool startFading;
	public AudioClip easyMusicClip;
	public AudioClip mainTheme;
	
	private void Awake()
	{
		myAudioSource = transform.GetComponent<AudioSource>();
		// Starts silent; from then on, Update sets the volume from Sound_Manager every frame until
		// StartMusicFading lowers it.
		myAudioSource.volume = 0;
	}

	void Start()
	{
		StartCoroutine (Delay());
	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (0.2f);

			// Any nonzero value, positive or negative, selects easyMusicClip; only 0 selects the
			// main theme.
			if (Game_Manager.GetBackToMenu () != 0) {
				myAudioSource.clip = easyMusicClip;
			} else {
				myAudioSource.clip = mainTheme;
			}
		
		myAudioSource.Play();
		
		myAudioSource = transform.GetComponent<AudioSource>();
		
			// Resetting the flag here cancels any StartMusicFading call made during the first 0.2
			// seconds, so the volume follows Sound_Manager again.
			startFading = false;
	}

	/// <summary>
	/// Replaying after switching clips starts the main theme from its beginning.
	/// </summary>
	public void PlayMainTheme()
	{
		myAudioSource.clip = mainTheme;
		myAudioSource.Play();
	}
	
	private void Update()
	{
		if (startFading && myAudioSource.volume > 0)
		{
			// The volume drops by 0.2 per second, so a full volume of 1 fades out in about 5
			// seconds. It stops once the volume reaches or passes 0.
			myAudioSource.volume -= Time.deltaTime * 0.2f;
		}
		else if (!startFading)
		{
			myAudioSource.volume = (Sound_Manager.Instance().MusicVolume);
		}
	}
	
	public void StartMusicFading()
	{
		startFading = true;
	}
}
