/*
 * Drives the level-failed screen. ShowLevelFail picks a random description, pauses the game and
 * shows the panel. Show and Hide play the two button clips forward or in reverse, keeping the
 * colliders disabled during each transition, so taps do nothing until the 0.8 s show sequence
 * ends. The cost label is filled once, in Awake.
 */
using UnityEngine;
using System.Collections;

public class HUD_LevelFail : MonoBehaviour
{
	public UILabel cost;
	public Animation button1;
	public Animation button3;
	
	public Collider colButton1;
	public Collider colButton2;
	public Collider colButton3;
	
	public UILocalize textFailed;
	// Use this for initialization
	void Awake()
	{
		cost.text = Game_Manager.GetSkipLevelCost().ToString();
	}
	
	public void ShowLevelFail()
	{
		// The integer Random.Range excludes its maximum, so the key ends in 1 to 4.
		int randomText = Random.Range(1, 5);
		textFailed.key = "test_failed_dscr" + randomText;
		ButtonCollider(false);
		gameObject.SetActive(true);
		Level_Manager.PauseGame(true);
		ShowFailMenu(true, true);
	}
    
	public void ShowFailMenu(bool buttonsAnim,  bool showButtons) {
		InGameHUD.Instance().isLevelFailed = true;
        gameObject.SetActive(true);
		StartCoroutine(Show(buttonsAnim, showButtons));
	}
	
	public void HideFailMenu(bool buttonsAnim,  bool showButtons) {
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
		
	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f);
		if(buttonsAnim)
		{
			ShowButtons(showButtons);
		}
        yield return new WaitForSeconds(0.3f);
		ButtonCollider(true);
	}
	
	IEnumerator Hide(bool buttonsAnim, bool showButtons){
		if(buttonsAnim)
		{
			ShowButtons(showButtons);
		}
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	
	void ShowButtons(bool b)
	{
		if(b)
		{
			button1.animation["ShowButton"].speed = 1;
			button1.animation.Play();
			button3.animation["ShowButton3"].speed = 1;	
			button3.animation.Play();
		}
		else
		{
		   // Setting speed to -1 and time to the clip length runs the show clip from its end back
		   // to its start, sliding the button out.
		   button1.animation["ShowButton"].speed = -1;
           button1.animation["ShowButton"].time = button1.animation["ShowButton"].length;
        	button1.animation.Play("ShowButton");
			button3.animation["ShowButton3"].speed = -1;	
			button3.animation["ShowButton3"].time = button3.animation["ShowButton3"].length;
			button3.animation.Play("ShowButton3");
		}
	}
	void ButtonCollider(bool b)
	{
		if(colButton1)
		{
			colButton1.enabled = b;
		}
		if(colButton2)
		{
			colButton2.enabled = b;
		}
		if(colButton3)
		{
			colButton3.enabled = b;
		}
		
	}
}
