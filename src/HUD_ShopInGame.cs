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

	private int slot;

	/// <summary>
	/// pattern is the number of zombie types on the level, as InGameHUD counts them.
	/// </summary>
	public void ChooseZombieOnLevelAndPattern(int pattern, bool isRunner, bool isCrawler, bool isGas, bool isSleep)
	{
		slot = 0;
		PlaceButton(runnerButton, isRunner, pattern);
		PlaceButton(crawlerButton, isCrawler, pattern);
		PlaceButton(gasButton, isGas, pattern);
		PlaceButton(sleepButton, isSleep, pattern);
	}

	void PlaceButton(Transform button, bool used, int pattern)
	{
		button.gameObject.SetActive(used);
		if (!used)
			return;
		button.localPosition = new Vector3((slot - (pattern - 1) * 0.5f) * buttonSpacing, button.localPosition.y, button.localPosition.z);
		slot++;
	}
}
