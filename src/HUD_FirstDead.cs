using UnityEngine;

/// <summary>
/// The notice shown the first time a zombie dies (once per profile). HudWindowManager shows a copy
/// of the panel and calls this on the template, so it only stops play: pause, in-game buttons and
/// camera controls stay off until HudWindowManager.HideFirstDeadPanel.
/// </summary>
public class HUD_FirstDead : MonoBehaviour
{
	public void ShowFirstDeadMenu()
	{
		InGameHUD.Instance().InGameButtonsActive(false);
		CameraFollow.Instance().cameraZoom.OFF();
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().selectObject.OFF();
		CameraFollow.Instance().isCustomZoom = false;
		Level_Manager.PauseGame(true);
	}
}
