/*
 * When clicked, asks the in-game HUD's window manager to hide the first-dead panel.
 */
using UnityEngine;

public class ClickOnFirstDead : MonoBehaviour {
	private void OnClick()
	{
		InGameHUD.Instance().hudWindowManager.HideFirstDeadPanel();
	}
}
