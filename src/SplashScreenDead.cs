/*
 * Runs the startup splash. It fades in a logo object, fades again twice, then, if a movie object
 * is assigned, plays the movie texture with its audio for the movie's full length before loading
 * scene 1. Escape, Space, Return, the Start or Jump buttons or a left click skip the movie. When
 * neither the movie nor the loading object is showing, they go straight to the next level.
 * NextLevel fades, shows the loading object and loads scene index 1 after 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenDead : MonoBehaviour
{
	public GameObject RALRATIX;
	public GameObject HEADPHONES;
	public GameObject LOADING;
	public MovieTexture movTexture;
	public GameObject playMovieObject;
	
	private void Start()
	{
		audio.volume = Sound_Manager.Instance().MusicVolume;
		// WaitForSeconds runs on scaled time, so resetting the scale keeps these delays at real
		// speed if an earlier scene left time changed.
		Time.timeScale = 1;
		StartCoroutine(SplashDelay());
	}
	
	private IEnumerator SplashDelay()
	{	
		if (playMovieObject)
		{
			playMovieObject.SetActive(false);
		}
		
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		RALRATIX.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, false, 1.3f);
		
		yield return new WaitForSeconds(0.6f);
		
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		RALRATIX.SetActive(false);
		
		if (playMovieObject)
		{
			playMovieObject.SetActive(true);
		}
		
		
		RALRATIX.SetActive(false);
		
		
		if (playMovieObject)
		{
			playMovieObject.renderer.material.mainTexture = movTexture;
			movTexture.Play();
			audio.clip = movTexture.audioClip;
			
			if (audio.enabled)
			{
				audio.Play();
			}
			
			// After waiting the movie's full duration, the coroutine stops the audio and starts
			// the level change itself.
			yield return new WaitForSeconds(movTexture.duration);
			audio.Stop();
			
			StartCoroutine(NextLevel());
		}
		
		// Without a movie object, the loading object appears right after the fades and nothing
		// here starts a level load. Key presses then do nothing, because LOADING is already
		// active.
		LOADING.SetActive(true);	
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) ||
			Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0) || Input.GetButtonDown("Jump"))
		{
			
			// StartCoroutine runs NextLevel up to its first yield, which activates LOADING. The
			// next check then fails, so one press skipping the movie starts only one NextLevel.
			if (movTexture.isPlaying)
			{
				audio.Stop();
				movTexture.Stop();
				StartCoroutine(NextLevel());
			}
			
			if (!movTexture.isPlaying && !LOADING.activeSelf)
			{
				RALRATIX.SetActive(false);
				
				StartCoroutine(NextLevel());
			}
		}
	}
	
	private IEnumerator NextLevel()
	{
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		LOADING.SetActive(true);
		
		yield return new WaitForSeconds(0.8f);
		
		Application.LoadLevel(1);
	}
	
}
