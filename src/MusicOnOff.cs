/*
 * Toggles either sound effects or music, chosen by isMusicButton. Start copies the saved flag from
 * Game_Manager into On, the checkbox and the menu AudioSource. Each click flips On, saves it back
 * to Game_Manager and pauses or resumes a running level through Level_Manager when one exists.
 */
using UnityEngine;

public class MusicOnOff : MonoBehaviour {
	//о нажимаемой кнопке (sprite или musicSprite)
	public bool				isMusicButton	= false;
	
	
	public UISprite				sprite;
	public UICheckbox			soundCh;
	public UICheckbox			musicCh;
	public AudioSource			audioMenu;
	
	
	/// <summary>
	/// Tracks the checkbox state; StartButtonSound syncs it with Game_Manager so that the first
	/// click flips the right way.
	/// </summary>
	private bool				On			= true;
	
	// Use this for initialization
	void Start () {
		StartButtonSound();
	}
	
	//Посмотреть текущее состояние при первой загрузке
	public void StartButtonSound () {
		if(!isMusicButton){
			if(!Game_Manager.IsOnLevelSFX()){
				soundCh.isChecked = false;
				On = false;
			} else{
				soundCh.isChecked = true;
				On = true;	
			}
		}
		
		if(isMusicButton){
			if(!Game_Manager.IsOnLevelMusic()){
				musicCh.isChecked = false;
				if(audioMenu) { audioMenu.mute = true; }	
				On = false;
			}
			else {
				if(audioMenu) { audioMenu.mute = false; }
				On = true;
				musicCh.isChecked = true;	
			}
		}
	}
	
	//Нажатие
	void OnClick () {
		if(!isMusicButton){
			if(On) {
				soundCh.isChecked = false;
				On = false;
				Game_Manager.IsOnLevelSFX(On);
				
				if(Level_Manager.Instance()) { 
					// Disabling effects passes false to SFXPause and true to SFXPauseRun, and
					// enabling passes the reverse.
					Level_Manager.Instance().SFXPause(false);
					Level_Manager.Instance().SFXPauseRun(true);
				}
			}
			else {
				soundCh.isChecked = true;
				On = true;
				Game_Manager.IsOnLevelSFX(On);
				
				if(Level_Manager.Instance()) { 
					Level_Manager.Instance().SFXPause(true);
					Level_Manager.Instance().SFXPauseRun(false);
				}
			}
		}
		
		if(isMusicButton){
			if(On) {
				musicCh.isChecked = false;
				if(audioMenu) { 
					audioMenu.mute = true; 
					// The volume is set while muted, and unmuting leaves it as it is.
					audioMenu.volume = Sound_Manager.Instance().MusicVolume;
				}	
				On = false;
				Game_Manager.IsOnLevelMusic(On);	
				
				if(Level_Manager.Instance() != null) { 
					Level_Manager.Instance().MusicPause(false);
				}
			}
			else {
				musicCh.isChecked = true;
				if(audioMenu) { audioMenu.mute = false; }	
				On = true;
				Game_Manager.IsOnLevelMusic(On);	
				
				if(Level_Manager.Instance() != null) { 
					Level_Manager.Instance().MusicPause(true);
				}
			}
		}
		
	}
}
