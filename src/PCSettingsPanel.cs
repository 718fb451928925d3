/*
 * Links settings-panel widgets to PlayerPrefs, Sound_Manager, Screen and QualitySettings. Awake
 * fills the widgets from saved prefs and the current screen state. Update writes the two volume
 * sliders to prefs on every frame and pushes them to the sound manager and the level's music
 * source. The widget callbacks skip their first call, or the first two for resolution, before
 * acting.
 */
using UnityEngine;

using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class PCSettingsPanel : MonoBehaviour {
	
	public UIPopupList uiPopList;
	public UIPopupList uiPopListLang;
	public UICheckbox uiCheckBox;
	public UICheckbox vSyncCheckBox;
	bool isFullScreen;
	public UIScrollBar sfxVol;
	public UIScrollBar musicVol;
	/// <summary>
	/// Filled in Awake; each entry becomes a popup item written as width, "X", height.
	/// </summary>
	Resolution[] resolutions;
	string[] avLanguages;
	
	bool resolutionCalledOnce;
	bool fullScreenCalledOnce;
	bool resolutionCalledTwice;
	bool languageCalledOnce;
	
	bool vSyncCalledOnce;
	
	
	public UIFont defFont01;
	public UIFont defFont02;
	
	public UIFont comicSans;
	public UIFont acharoni;
	public UIFont asiaFont;
	private static Dictionary<string, int> fn;
	
	void Update(){
		// Volumes are saved every frame and read straight back with a default of 1 before being
		// applied.
		PlayerPrefs.SetFloat("musicVolume", musicVol.scrollValue);
		PlayerPrefs.SetFloat("sfxVolume", sfxVol.scrollValue);
		
		Sound_Manager.Instance().MusicVolume = PlayerPrefs.GetFloat("musicVolume", 1f);
		Sound_Manager.Instance().SfxVolume = PlayerPrefs.GetFloat("sfxVolume", 1f);

		if(Level_Manager.Instance() != null && Level_Manager.Instance().SoundMusicSource != null ){
			Level_Manager.Instance().SoundMusicSource.volume = Sound_Manager.Instance().MusicVolume;
		}
	}
	
	void Awake () {
		
		musicVol.scrollValue = PlayerPrefs.GetFloat("musicVolume", 1f);
		sfxVol.scrollValue = PlayerPrefs.GetFloat("sfxVolume", 1f);
		
		Sound_Manager.Instance().MusicVolume = PlayerPrefs.GetFloat("musicVolume", 1f);
		Sound_Manager.Instance().SfxVolume = PlayerPrefs.GetFloat("sfxVolume", 1f);
		

		
		
		if(Screen.fullScreen){
			uiCheckBox.startsChecked = true;
			isFullScreen = true;
		}else{
			uiCheckBox.startsChecked = false;
			isFullScreen = false;
		}
		
		if(QualitySettings.vSyncCount == 0){
			vSyncCheckBox.startsChecked = false;
		}else{
			try {
				vSyncCheckBox.startsChecked = true;
			}
			catch(System.Exception e) {
				Debug.Log("e "+e);
			}
		}
		
		
		
		
		resolutions = Screen.resolutions ;
		foreach(Resolution res in resolutions){
			uiPopList.items.Add(res.width+"X"+res.height);
		}
		
		// GetInt returns 0 for a missing key, so the saved selection is restored only once a
		// resolution has been stored.
		if(PlayerPrefs.GetInt("ressWidth") > 0){
			uiPopList.selection = PlayerPrefs.GetInt("ressWidth")+"X"+PlayerPrefs.GetInt("ressHeight");
		}
	}
	
	
	/// <summary>
	/// The first two calls only set flags. From the third, a selection "1920X1080" is split into
	/// [1920, 1080], applied with the current fullscreen state and saved.
	/// </summary>
	void ChangeResolution(string name){
		if(resolutionCalledOnce){
			if(resolutionCalledTwice){
				if(rez.Count >0){
					rez.RemoveRange(0, rez.Count);
				}
				
				// int.Parse throws on anything but digits, so each popup item must be exactly two
				// numbers joined by 'X'.
				string[] val = uiPopList.selection.Split(new char[] {'X'});
				
				foreach(var v in val){
					rez.Add(int.Parse(v));
				}
				
				Screen.SetResolution(rez[0],rez[1],Screen.fullScreen);
				
				PlayerPrefs.SetInt("ressWidth", rez[0]); 
				PlayerPrefs.SetInt("ressHeight", rez[1]);
			}else{
				resolutionCalledTwice = true;
			}
		}else{
			resolutionCalledOnce = true;
		}
	}
	
	/// <summary>
	/// The first call only sets the flag; later calls flip fullscreen and mirror it in
	/// isFullScreen.
	/// </summary>
	void ToggleFullScreen(){
		if(fullScreenCalledOnce){
			Screen.fullScreen = Screen.fullScreen = !Screen.fullScreen;
			
			isFullScreen = Screen.fullScreen;
		}else{
			fullScreenCalledOnce = true;	
		}
	}
	
	/// <summary>
	/// Reused buffer for the parsed width and height, emptied before each parse.
	/// </summary>
	private List<int> rez = new List<int>();
	/// <summary>
	/// After the ignored first call, vSyncCount alternates between 0 and 1.
	/// </summary>
	void ToggleVSync(){
		if(vSyncCalledOnce){
			if(QualitySettings.vSyncCount == 0){
				QualitySettings.vSyncCount = 1;	
			}else{
				QualitySettings.vSyncCount = 0;	
			}
		}else{
			vSyncCalledOnce = true;
		}
	}
	
	/// <summary>
	/// After the ignored first call, the lowercased popup name is passed to ChangeLang.
	/// </summary>
	void ChangeLanguage(string name){
		Debug.Log("ChangeLanguage");
		
		if(languageCalledOnce){
			ChangeLang(name.ToLower());
		}else{
			languageCalledOnce = true;
		}
	}
	
	void ChangeMusicVolume(){
		Debug.Log("Vol music " + musicVol.scrollValue);
	}
	void ChangeSFXVolume(){
		Debug.Log("Vol SFX " + sfxVol.scrollValue);
	}
	
	/// <summary>
	/// Chinese and Japanese switch only defFont02 to asiaFont and leave defFont01's replacement as
	/// it was. Unknown names fall back to English, but the raw name is still saved to LangChoosen.
	/// </summary>
	void ChangeLang(string name){
		if(name != "chinese" && name != "japanese"){
			defFont01.replacement = comicSans;
			defFont02.replacement = acharoni;
		}
		
		PlayerPrefs.SetString("LangChoosen", name);
		switch (name)
		{
			case "english":
				Localization.instance.currentLanguage = "English";
				break;
			case "polish":
				Localization.instance.currentLanguage = "Polish";
				break;
			case "portuguese":
				Localization.instance.currentLanguage = "Portuguese";
				break;
			case "chinese":
				defFont02.replacement = asiaFont;
				Localization.instance.currentLanguage = "Chinese";
				break;
			case "french":
				Localization.instance.currentLanguage = "French";
				break;
			case "german":
				Localization.instance.currentLanguage = "German";
				break;
			case "italian":
				Localization.instance.currentLanguage = "Italian";
				break;
			case "japanese":
				defFont02.replacement = asiaFont;
				Localization.instance.currentLanguage = "Japanese";
				break;
			case "russian":
				Localization.instance.currentLanguage = "Russian";
				break;
			case "spanish":
				Localization.instance.currentLanguage = "Spanish";
				break;
			default:
				Localization.instance.currentLanguage = "English";
				break;
		}
		
		
		// Start is called again on every TempLangShrink in the scene after the language is set.
		TempLangShrink[] tmpShrinks = FindObjectsOfType(typeof(TempLangShrink)) as TempLangShrink[];
		foreach(var shr in tmpShrinks){
			shr.Start();
		}
	}
	
	
	
}
