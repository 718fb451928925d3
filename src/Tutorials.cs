using UnityEngine;

/// <summary>
/// A tutorial panel: the level's own tutorial, shown before the level starts (InGameHUD.tutorialPanel),
/// or the pause menu's tutorials (HudWindowManager.allTutorialsPanel).
/// </summary>
public class Tutorials : MonoBehaviour
{
	[HideInInspector] public bool isTutorialActive;

	public void ShowTut()
	{
		gameObject.SetActive(true);
		isTutorialActive = true;
	}

	void OnDisable()
	{
		isTutorialActive = false;
	}
}
