/*
 * Plays a cutscene movie texture with its sound, then loads the next level, or returns to the menu
 * after the outro. Start picks the target scene from cutScene and adds a "dm" suffix in dark mode
 * for every case but the outro. It then starts playback, waits the movie's duration and calls
 * LoadLevel. Update lets several inputs skip ahead while the movie plays. levelToLoad is set by
 * Start before LoadLevel reads it, and each path to a new scene first moves the loading tab to a
 * fixed position near the origin.
 */
using UnityEngine;
using System.Collections;

public class PlayVideo : MonoBehaviour 
{	
	public CutScene cutScene;
	/// <summary>
	/// Scene name chosen in Start; "Level_0501" is handled by LoadLevel as a return to the menu
	/// instead of a scene load.
	/// </summary>
	string levelToLoad;
	public MovieTexture movTexture;	
	public GameObject playMovieObject;
	public GameObject loadingTab;

    void Awake()
    {
        // Parks the loading tab at z = -1000 while keeping it active; LoadLevel, delayWorld4 and
        // the outro skip later move it to its display position.
        loadingTab.transform.position = Vector3.forward * -1000;
        loadingTab.SetActive(true);
    }

    public GameObject infoTab;
    IEnumerator Start()
    {
        // This AudioSource also carries the movie's sound, so the music volume setting applies to
        // cutscenes too.
        audio.volume = Sound_Manager.Instance().MusicVolume;

        // When an info tab is assigned, it is shown for 3.5 seconds before anything plays.
        if (infoTab)
        {
            infoTab.gameObject.SetActive(true);
            yield return new WaitForSeconds(3.5f);
        }
        
        switch (cutScene)
        {
            case CutScene.first:
                PlayMovieTexture();
                levelToLoad = "Level_0101";
                if (Game_Manager.IsInDarkMode())
                    levelToLoad += "dm";
                break;
            case CutScene.seconds:
                PlayMovieTexture();
                levelToLoad = "Level_0201";
                if (Game_Manager.IsInDarkMode())
                    levelToLoad += "dm";
                break;
            case CutScene.third:
                PlayMovieTexture();
                levelToLoad = "Level_0301";
                if(Game_Manager.IsInDarkMode())
                    levelToLoad += "dm";
                break; 
                 
            // World four plays no movie; delayWorld4 shows the loading tab and loads the level
            // after one second.
            case CutScene.four:
                levelToLoad = "Level_0401";
                if (Game_Manager.IsInDarkMode())
                    levelToLoad += "dm";

                StartCoroutine(delayWorld4());
                break;

            case CutScene.outro:
                PlayMovieTexture();
                // No dark-mode suffix here, so LoadLevel's check for "Level_0501" matches and
                // sends the player back to the menu.
                levelToLoad = "Level_0501"; 
                break;
        }

        if(playMovieObject)
        {
            yield return new WaitForSeconds(movTexture.duration);
            LoadLevel();
        }

        if (infoTab)
        {
            infoTab.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Shows the movie surface, sets the movie as its material texture and plays the movie's audio
	/// clip through this object's AudioSource.
	/// </summary>
	void PlayMovieTexture()
	{
		playMovieObject.SetActive(true);
		playMovieObject.renderer.material.mainTexture = movTexture;

		audio.clip = movTexture.audioClip;
		movTexture.Play();
		audio.Play();

	}

    void Update()
    {
        // Any of these mouse, keyboard or controller inputs skips the cutscene, but only while the
        // movie texture is still playing.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space) 
            || Input.GetButtonDown("Start") || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Return))
        {
		    if(movTexture.isPlaying)
		    {
			    movTexture.Stop();
                playMovieObject.SetActive(false);
                if (infoTab)
                    infoTab.SetActive(false);
                // Skipping the outro goes back to the menu directly rather than through LoadLevel.
                if (cutScene != CutScene.outro)
                {
                    LoadLevel();
                }
                else
                {
                    loadingTab.transform.position = new Vector3(0, 0, -1.796978f);
                    Game_Manager.BackToMenu("Level_0501");
                }
		    }
	    }
    }

    IEnumerator delayWorld4()
    {
        loadingTab.transform.position = new Vector3(0, 0, -1.796978f);
        yield return new WaitForSeconds(1f);
        LoadLevel();
    }
	
	void LoadLevel()
	{
        loadingTab.transform.position = new Vector3(0, 0, -1.796978f);
        if (playMovieObject)
        {
		    playMovieObject.SetActive(false);
        }
        // "Level_0501" is the outro target and goes through Game_Manager.BackToMenu instead of
        // Application.LoadLevel.
        if (levelToLoad != "Level_0501")
        {
            Application.LoadLevel(levelToLoad);
        }
        else
        {
            Game_Manager.BackToMenu("Level_0501");
        }
	}

    /// <summary>
    /// Clears the main texture of the four named main-menu materials among all loaded Material
    /// objects, skipping null entries.
    /// </summary>
    void ClearMemory()
    {
        Material[] mats = Resources.FindObjectsOfTypeAll(typeof(Material)) as Material[];
        foreach (Material mat in mats)
        {
            if (mat != null)
            {
                if (mat.name == "HUD_MainMenu" || mat.name == "MainMenuMap" || mat.name == "MainMenu_01" || mat.name == "HUD_MainMenu_02")
                {
                    mat.mainTexture = null;                    
                }
            }
        }
    }
}
