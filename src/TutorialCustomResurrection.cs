using UnityEngine;

/// <summary>
/// A level's hint on how to bring the last dead zombie back (second chance).
/// InGameHUD shows it at the start of a level that doesn't start normally (isNormalStart false).
/// </summary>
public class TutorialCustomResurrection : MonoBehaviour
{
	public GameObject tutorialContent;

	public void StartTutorial()
	{
		tutorialContent.SetActive(true);
	}
}
