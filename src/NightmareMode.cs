/*
 * Hides the nightmare menu. HideNightmareMenu first disables the button collider so the button
 * stops receiving hits while the menu animates out. It then optionally plays the exit button
 * animation and deactivates the object after half a second.
 */
using UnityEngine;
using System.Collections;

public class NightmareMode : MonoBehaviour {

	public Animation buttonExit;
	public Animation animPanel;
	
	public Collider colButton1;
	
	bool isRestarOpen = false;
	
	public void ShowNightmareMenu(bool buttonsAnim, bool showButtons)
	{
	}
	
	public void HideNightmareMenu(bool buttonsAnim, bool showButtons)
	{
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
	
	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f);
		this.gameObject.SetActive(true);
		if(buttonsAnim) ShowButtons(showButtons);
		yield return new WaitForSeconds(0.3f);
		ButtonCollider(true);
	}
	
	IEnumerator Hide(bool buttonsAnim, bool showButtons)
	{
		if(buttonsAnim) ShowButtons(showButtons);
		
		yield return new WaitForSeconds(0.5f);
		this.gameObject.SetActive(false);
	}
	
	void ShowButtons(bool b)
	{
		// true plays ShowButton forwards. false plays it backwards from its end, by setting the
		// speed to -1 and the time to the clip length.
		if(b)
		{
			buttonExit.animation["ShowButton"].speed = 1.0f;
			buttonExit.animation.Play();
		}
		else
		{
			buttonExit.animation["ShowButton"].speed = -1.0f;
			buttonExit.animation["ShowButton"].time = buttonExit.animation["ShowButton"].length;
			buttonExit.animation.Play("ShowButton");
		}
	}
		
	void ButtonCollider(bool b)
	{
		// An unassigned collider is skipped.
		if (colButton1) colButton1.enabled = b;
	}
}
