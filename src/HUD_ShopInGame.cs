using UnityEngine;

/// <summary>
/// The in-game shop strip: a "buy one more" button for each zombie type on the level (they send
/// InGameHUD.MoreRunner, MoreCrawler, MoreGas, MoreSleep), centred in a row.
/// </summary>
public class HUD_ShopInGame : MonoBehaviour
{
	public Transform runnerButton;
	public Transform crawlerButton;
	public Transform gasButton;
	public Transform sleepButton;
	public float buttonSpacing = 100f;

	/// <summary>
	/// pattern is the number of zombie types on the level, as InGameHUD counts them.
	/// </summary>
	public void ChooseZombieOnLevelAndPattern(int pattern, bool isRunner, bool isCrawler, bool isGas, bool isSleep)
	{
		PlaceInRow(new[] { runnerButton, crawlerButton, gasButton, sleepButton }, new[] { isRunner, isCrawler, isGas, isSleep }, pattern, buttonSpacing);
	}

	/// <summary>
	/// Shows the items the level uses, centred in a row of pattern slots, and hides the others.
	/// RescuePack lays its icons out the same way.
	/// </summary>
	public static void PlaceInRow(Transform[] items, bool[] used, int pattern, float spacing)
	{
		int slot = 0;
		for (int i = 0; i < items.Length; i++)
		{
			items[i].gameObject.SetActive(used[i]);
			if (!used[i])
				continue;
			items[i].localPosition = new Vector3((slot - (pattern - 1) * 0.5f) * spacing, items[i].localPosition.y, items[i].localPosition.z);
			slot++;
		}
	}
}
