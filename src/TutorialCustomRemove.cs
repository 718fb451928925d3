using UnityEngine;

/// <summary>
/// A level's hint on how to remove a machine.
/// InGameHUD shows it at the start of a level that doesn't start normally (isNormalStart false).
/// </summary>
public class TutorialCustomRemove : MonoBehaviour
{
	public GameObject tutorialContent;

	public void StartTutorial()
	{
		tutorialContent.SetActive(true);
	}
}
