using UnityEngine;

/// <summary>
/// The planning view. A level opens in it: objects stand still, zombies are drawn in the blue
/// print material with their strategic markers, and the player picks a spawn point and a zombie
/// (s_ChooseSpawn_HUD is that choice panel). Leaving it starts play. Its child cameras are the
/// HUD cameras that ZombieObject.actionInput tests clicks against (the main camera is skipped).
/// Level_Manager.Strategic sets isStrategicMode and calls StrategicModeStatus.
/// </summary>
public class StrategicMode : MonoBehaviour
{
	public GameObject s_ChooseSpawn_HUD;

	// The mode the objects are in; a level starts in the planning view.
	private bool isOn = true;

	void Start()
	{
		PlayTheme(true);
	}

	/// <summary>
	/// Only a change of mode acts: Level_Manager.StopObjects toggles every zombie and machine, so a
	/// repeated call must not toggle them back.
	/// </summary>
	public void StrategicModeStatus(bool enable)
	{
		if (enable == isOn)
			return;
		isOn = enable;

		Level_Manager.Instance().StopObjects();

		foreach (ZombieObject zo in Level_Manager.Instance().ListOfActiveZombies)
		{
			if (enable)
			{
				zo.BluePrintMaterial();
				if (zo.markerRef != null)
					zo.markerRef.SetActive(false);
			}
			else
				zo.NormalMaterial();

			// The zombie under control shows its own strategic marker, the others the alternate one.
			if (zo.markerStrategicRef != null)
			{
				zo.markerStrategicRef.SetActive(enable && zo.freeInput);
				zo.markerStrategicOtherRef.SetActive(enable && !zo.freeInput);
			}
		}

		CameraFollow cam = CameraFollow.Instance();
		InGameHUD hud = InGameHUD.Instance();
		if (enable)
		{
			// Back in the planning view: the camera pans and zooms out, and the level markers show.
			cam.dragCamera.isSpawnerSelected = false;
			cam.dragCamera.ON();
			cam.cameraZoom.ON();
			cam.isCustomZoom = true;
			hud.isZoomOut = true;
			Level_Manager.Instance().startPoint.ShowMarker();
			Level_Manager.Instance().finishPoint.ShowMarker();
			foreach (Button_Ground_01 bt in Level_Manager.Instance().ListOfButtons)
				bt.ShowMarker();
			foreach (ZombieObject zo in Level_Manager.Instance().ListOfActiveZombies)
				if (zo.markerStrategicRef != null)
					zo.ShowMarker();
		}
		else
		{
			// Play: the choice panel that was open at the spawn point is closed and parked out of
			// view (as InGameHUD does at level start), and the player may pick zombies and switch
			// the mode again.
			cam.dragCamera.OFF();
			cam.cameraZoom.OFF();
			cam.selectObject.ON();
			s_ChooseSpawn_HUD.transform.position = Vector3.forward * 1000f;
			hud.isCloseZombiePanel = true;
			hud.canChangeModePC = true;
		}

		hud.ShowZombieOnLevelStrategicPanel(enable);
		hud.ShowShopInGame(enable);
		PlayTheme(enable);
	}

	/// <summary>
	/// Plays the strategic or the arcade theme of the level's world; a world without themes keeps
	/// the music that plays.
	/// </summary>
	void PlayTheme(bool strategic)
	{
		Sound_Manager sm = Sound_Manager.Instance();
		AudioClip[] clips = strategic ? sm.soundStrategicTheme : sm.soundArcadeTheme;
		if (clips != null && clips.Length > 0)
			Level_Manager.Instance().PlayMusicClip(clips);
	}
}
