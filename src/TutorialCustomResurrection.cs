using UnityEngine;

/// <summary>
/// A level's hint on how to bring the last dead zombie back (second chance). A level that has one starts without camera control
/// (InGameHUD.isNormalStart false); clicking the hint closes it and gives the controls back.
/// </summary>
public class TutorialCustomResurrection : MonoBehaviour
{
	public GameObject tutorialContent;

	public void StartTutorial()
	{
		tutorialContent.SetActive(true);
	}

	/// <summary>
	/// Does what a normal level start does once the intro ends.
	/// </summary>
	private void OnClick()
	{
		tutorialContent.SetActive(false);
		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().cameraZoom.ON();
		CameraFollow.Instance().selectObject.ON();
		CameraFollow.Instance().isCustomZoom = true;
		Game_Manager.IsHUDElementEnabled(false);
	}
}
