using UnityEngine;
using System.Collections;

/// <summary>
/// The restart pack panel, shown when no restarts are left: buy a pack of restarts or unlimited
/// restarts. Built like HUD_PauseMenu; used both in the menu (MM_Manager.hudRestart) and in levels
/// (HudWindowManager.restartMenu).
/// </summary>
public class HUD_Restarts : MonoBehaviour
{
	public Animation button1;
	public Animation button2;
	public Collider colButton1;
	public Collider colButton2;
	public UILabel restartPackCost;
	public UILabel unlimitedRestartsCost;

	/// <summary>
	/// showButtons true opens the panel; false plays the buttons back and closes it after 0.5 s.
	/// </summary>
	public void ShowRestartMenu(bool buttonsAnim, bool showButtons)
	{
		ButtonCollider(false);
		if (showButtons)
		{
			gameObject.SetActive(true);
			restartPackCost.text = Game_Manager.GetRestartPackCost().ToString();
			unlimitedRestartsCost.text = Game_Manager.GetUnlimitedRestartPackCost().ToString();
			StartCoroutine(Show(buttonsAnim));
		}
		else if (gameObject.activeInHierarchy)
		{
			StartCoroutine(Hide(buttonsAnim));
		}
	}

	/// <summary>
	/// In a level, closes the panel and brings back the menu it replaced (pause, win or fail). In
	/// the main menu, hands over to MM_Manager.HideRestartMenu.
	/// </summary>
	public void ExitRestartMenu()
	{
		InGameHUD hud = InGameHUD.Instance();
		if (hud == null)
		{
			MM_Manager mm = MM_Manager.Instance();
			if (mm)
				mm.StartCoroutine(mm.HideRestartMenu());
			return;
		}

		if (!hud.isRestartMenu)
			return;

		hud.isRestartMenu = false;
		ShowRestartMenu(true, false);
		hud.StartCoroutine(BackToLastMenu(hud));
	}

	IEnumerator BackToLastMenu(InGameHUD hud)
	{
		yield return new WaitForSeconds(0.5f);
		if (hud.isPauseMenuOpen)
			hud.hudWindowManager.ShowPauseMenuPanel(false, true);
		else if (hud.isLevelComplete)
			hud.hudWindowManager.ShowWinMenuPanel(false, true);
		else if (hud.isLevelFailed)
			hud.hudWindowManager.ShowFailMenuPanel(false, true);
	}

	IEnumerator Show(bool buttonsAnim)
	{
		yield return new WaitForSeconds(0.5f);
		if (buttonsAnim)
			ShowButtons(true);
		yield return new WaitForSeconds(0.3f);
		ButtonCollider(true);
	}

	IEnumerator Hide(bool buttonsAnim)
	{
		if (buttonsAnim)
			ShowButtons(false);
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}

	void ShowButtons(bool b)
	{
		if (b)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
			button2["ShowButton2"].speed = 1;
			button2.Play();
		}
		else
		{
			// Plays the show clips backwards from their end to hide the buttons.
			button1["ShowButton"].speed = -1;
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
			button2["ShowButton2"].speed = -1;
			button2["ShowButton2"].time = button2["ShowButton2"].length;
			button2.Play("ShowButton2");
		}
	}

	void ButtonCollider(bool b)
	{
		if (colButton1)
			colButton1.enabled = b;
		if (colButton2)
			colButton2.enabled = b;
	}
}
