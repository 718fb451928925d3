using UnityEngine;

/// <summary>
/// The zombie choice panel at a spawn point (StrategicMode.s_ChooseSpawn_HUD): one button for each
/// zombie type with the count left, a marker on the chosen type, and the left and right arrows
/// that pick the spawn direction once a type is chosen. A type picked on the top panel
/// (RunnerCustom...) is chosen as soon as the panel next opens.
/// </summary>
public class HUD_ZombiePanelAnim : MonoBehaviour
{
	public Animation animPanel;
	public GameObject buttons;

	public GameObject runnerButton;
	public GameObject crawlerButton;
	public GameObject gasButton;
	public GameObject sleepButton;

	public UILabel runnerLabel;
	public UILabel crawlerLabel;
	public UILabel gasLabel;
	public UILabel sleepLabel;

	public Transform selectedMarker;

	public GameObject arrowLeft;
	public GameObject arrowRight;

	private string customZombie = string.Empty;

	public void ArrowStatusAnim(bool leftArrow, bool rightArrow)
	{
		arrowLeft.SetActive(leftArrow);
		arrowRight.SetActive(rightArrow);
	}

	public void HideButtonsAnim()
	{
		buttons.SetActive(false);
		selectedMarker.gameObject.SetActive(false);
	}

	public void PlayStartAnim()
	{
		buttons.SetActive(true);
		selectedMarker.gameObject.SetActive(false);
		UpdateZombieStat();
		animPanel["ShowPanel"].speed = 1;
		animPanel.Play("ShowPanel");

		string custom = customZombie;
		customZombie = string.Empty;
		if (custom == "ZombieRunner")
			InGameHUD.Instance().SetZombieRunner();
		if (custom == "ZombieCrawler")
			InGameHUD.Instance().SetZombieCrawler();
		if (custom == "ZombieGas")
			InGameHUD.Instance().SetZombieGas();
		if (custom == "ZombieSleepwalker")
			InGameHUD.Instance().SetZombieSleepWalker();
	}

	public void PlayCloseAnim()
	{
		// Plays the show clip backwards from its end.
		animPanel["ShowPanel"].speed = -1;
		animPanel["ShowPanel"].time = animPanel["ShowPanel"].length;
		animPanel.Play("ShowPanel");
	}

	/// <summary>
	/// A type with none left has no button.
	/// </summary>
	public void UpdateZombieStat()
	{
		Level_Manager lm = Level_Manager.Instance();
		SetStat(runnerButton, runnerLabel, lm.runner_Amt);
		SetStat(crawlerButton, crawlerLabel, lm.crawler_Amt);
		SetStat(gasButton, gasLabel, lm.gas_Amt);
		SetStat(sleepButton, sleepLabel, lm.sleep_Amt);
	}

	void SetStat(GameObject button, UILabel label, int amount)
	{
		label.text = amount.ToString();
		button.SetActive(amount > 0);
	}

	public void RunnerCustom()
	{
		customZombie = "ZombieRunner";
	}

	public void CrawlerCustom()
	{
		customZombie = "ZombieCrawler";
	}

	public void GasCustom()
	{
		customZombie = "ZombieGas";
	}

	public void SleepCustom()
	{
		customZombie = "ZombieSleepwalker";
	}

	public void RunnerSelected()
	{
		Selected(runnerButton, Sound_Manager.Instance().soundZombieSelectRunner);
	}

	public void CrawlerSelected()
	{
		Selected(crawlerButton, Sound_Manager.Instance().soundZombieSelectCrawler);
	}

	public void GasSelected()
	{
		Selected(gasButton, Sound_Manager.Instance().soundZombieSelectGas);
	}

	public void SleepSelected()
	{
		Selected(sleepButton, Sound_Manager.Instance().soundZombieSelectSleepwalker);
	}

	/// <summary>
	/// Marks the chosen type and shows both arrows, so the player picks the spawn direction next.
	/// </summary>
	void Selected(GameObject button, AudioClip clip)
	{
		selectedMarker.gameObject.SetActive(true);
		selectedMarker.position = button.transform.position;
		ArrowStatusAnim(true, true);
		Level_Manager.Instance().PlayOneClip(clip);
	}
}
