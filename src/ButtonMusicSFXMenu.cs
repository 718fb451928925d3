/*
 * Drives a pause-menu toggle that acts as the sound-effects switch or, when isMusicButton is set,
 * the music switch. StartButtonSound reads the stored setting from Game_Manager and syncs the
 * sprite, the On flag and, for music, the mute state of audioMenu. OnClick then flips On and
 * passes it back. StartButtonSound has to run before the first click, because On starts true
 * whatever the stored setting is.
 */
using UnityEngine;

public class ButtonMusicSFXMenu : MonoBehaviour {

	public bool isMusicButton;
	public UISprite sprite;
	public AudioSource audioMenu;
	
	private bool On = true;
	
	public void StartButtonSound()
	{
		if(!isMusicButton)
		{
			if(!Game_Manager.IsOnLevelSFX())
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOff";
				On = false;
			}
			else
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOn";
				On = true;
			}
		}
		if(isMusicButton)
		{
			if(!Game_Manager.IsOnLevelMusic())
			{
				sprite.spriteName = "PauseMenu_Btn_MusicOff";
				audioMenu.mute = true;
				On = false;
			}
			else
			{
				audioMenu.mute = false;
				On = true;
				sprite.spriteName = "PauseMenu_Btn_MusicOn";
			}
		}
	}
	
	void OnClick()
	{
		if(!isMusicButton)
		{
			if(On)
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOff";
				On = false;
				Game_Manager.IsOnLevelSFX(On);
			}
			else
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOn";
				On = true;
				Game_Manager.IsOnLevelSFX(On);
			}
		}
		if(isMusicButton)
		{
			if(On)
			{
        
				sprite.spriteName = "PauseMenu_Btn_MusicOff";
				audioMenu.mute = true;
				On = false;
				Game_Manager.IsOnLevelMusic(On);
			}
			else
			{
				sprite.spriteName = "PauseMenu_Btn_MusicOn";
				audioMenu.mute = false;
				On = true;
				Game_Manager.IsOnLevelMusic(On);
			}
		}
	}
}
