using UnityEngine;
using System.Collections;

/// <summary>
/// The rescue pack panel, offered when the last zombie is gone: buy the level's bonus zombies for
/// skulls (the price rises with each pack) or give up. Its icons show the zombie types of the
/// level, centred in a row.
/// </summary>
public class RescuePack : MonoBehaviour
{
	public Animation button1;
	public Animation button2;
	public Collider colButton1;
	public Collider colButton2;
	public UILabel cost;

	public Transform runnerIcon;
	public Transform crawlerIcon;
	public Transform gasIcon;
	public Transform sleepIcon;
	public float iconSpacing = 100f;

	void Awake()
	{
		UpdateRescuePackCost(Game_Manager.GetRescuePackLevelCost(0));
	}

	/// <summary>
	/// pattern is the number of zombie types on the level, as InGameHUD counts them.
	/// </summary>
	public void ChooseZombieOnLevelAndPattern(int pattern, bool isRunner, bool isCrawler, bool isGas, bool isSleep)
	{
		HUD_ShopInGame.PlaceInRow(new[] { runnerIcon, crawlerIcon, gasIcon, sleepIcon }, new[] { isRunner, isCrawler, isGas, isSleep }, pattern, iconSpacing);
	}

	public void ShowRescueMenu(bool buttonsAnim, bool showButtons)
	{
		gameObject.SetActive(true);
		ButtonCollider(false);
		StartCoroutine(Show(buttonsAnim, showButtons));
	}

	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f);
		if (buttonsAnim)
			ShowButtons(showButtons);
		yield return new WaitForSeconds(0.3f);
		ButtonCollider(true);
	}

	/// <summary>
	/// false plays the button clips backwards and turns their colliders off.
	/// </summary>
	public void ShowButtons(bool isOn)
	{
		if (isOn)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
			button2["ShowButton2"].speed = 1;
			button2.Play();
		}
		else
		{
			ButtonCollider(false);
			button1["ShowButton"].speed = -1;
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
			button2["ShowButton2"].speed = -1;
			button2["ShowButton2"].time = button2["ShowButton2"].length;
			button2.Play("ShowButton2");
		}
	}

	public void UpdateRescuePackCost(int i)
	{
		cost.text = i.ToString();
	}

	void ButtonCollider(bool b)
	{
		if (colButton1)
			colButton1.enabled = b;
		if (colButton2)
			colButton2.enabled = b;
	}
}
