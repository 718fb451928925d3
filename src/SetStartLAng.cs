/*
 * Sets the screen resolution on first launch and picks the UI language and fonts at startup. Awake
 * acts only while the firstStart preference is 0. It switches to the last entry of
 * Screen.resolutions and stores that size in PlayerPrefs. Start reads the game language from
 * Steamworks, or uses "english" when Steamworks is off, and maps it to a Localization language
 * name and font replacements. It then reruns TempLangShrink.Start on each such component so their
 * scales follow the chosen language.
 */
using UnityEngine;

public class SetStartLAng : MonoBehaviour {

    public UIFont defFont01;
    public UIFont defFont02;
    public UIFont comicSans;
    public UIFont acharoni;
    public UIFont asiaFont;


    Resolution[] resolutions;
	void Awake () 
    {
        // GetInt returns 0 for a missing key, so this runs on first launch and setting firstStart
        // to 1 stops it from running again.
        if (PlayerPrefs.GetInt("firstStart") == 0)
        {
            resolutions = Screen.resolutions;
            // Takes the last listed resolution and keeps the current fullscreen state.
            Screen.SetResolution(resolutions[resolutions.Length - 1].width, resolutions[resolutions.Length - 1].height, Screen.fullScreen);
			PlayerPrefs.SetInt("firstStart", 1);      
			PlayerPrefs.SetInt("ressWidth", resolutions[resolutions.Length - 1].width);
            PlayerPrefs.SetInt("ressHeight", resolutions[resolutions.Length - 1].height);
        }		
	}

    void Start()
    {
        string steamLanguage;
        if (SteamManager.s_instance.isSteamworksOn)
            steamLanguage = Steamworks.SteamApps.GetCurrentGameLanguage();
        else
            steamLanguage = "english";

        // Both fonts get their default replacements on every start; Chinese and Japanese then swap
        // the second one for asiaFont.
        defFont01.replacement = comicSans;
        defFont02.replacement = acharoni;

            switch (steamLanguage)
            {
                case "english": Localization.instance.currentLanguage = "English"; break;
                case "polish": Localization.instance.currentLanguage = "Polish"; break;
                // Two language codes can share one language name; any code not listed falls to
                // English.
                case "portuguese": case "brazilian": Localization.instance.currentLanguage = "Portuguese"; break;
                case "chinese": case "schinese": defFont02.replacement = asiaFont; Localization.instance.currentLanguage = "Chinese"; break;
                case "french": Localization.instance.currentLanguage = "French"; break;
                case "german": Localization.instance.currentLanguage = "German"; break;
                case "italian": Localization.instance.currentLanguage = "Italian"; break;
                case "japanese": defFont02.replacement = asiaFont; Localization.instance.currentLanguage = "Japanese"; break;
                case "russian": Localization.instance.currentLanguage = "Russian"; break;
                case "spanish": Localization.instance.currentLanguage = "Spanish"; break;
                default: Localization.instance.currentLanguage = "English"; break;
            }

            // Calling Start again on each TempLangShrink reapplies its scale for the language just
            // chosen.
            TempLangShrink[] scripts = FindObjectsOfType(typeof(TempLangShrink)) as TempLangShrink[];

            foreach (TempLangShrink script in scripts)
                script.Start();
    }
}
