/*
 * Controls the pause menu. ShowPauseMenu activates the panel, plays the three button clips forward
 * after 0.5 s and enables the colliders 0.3 s later. HidePauseMenu and Back play the clips in
 * reverse and then deactivate the panel. Back, used when resuming, also restores the in-game
 * buttons, unpauses the level and turns camera input on depending on strategic mode, the open
 * zombie panel and the number of live zombies. Colliders stay off during every transition, so
 * buttons cannot be pressed mid-animation.
 */
using UnityEngine;
using System.Collections;

public class HUD_PauseMenu : MonoBehaviour
{
	public Animation button1;
	public Animation button2;
	public Animation button3;
    public Animation animPanel;
    public UIPanel panel;
    bool canShow = false;
    bool canShow2 = false;
	public Collider colButton1;
	public Collider colButton2;
	public Collider colButton3;
    public Collider tutorialButton;

    float animSpeed = 1f;
    float transSpeed = 0.3f;

    /// <summary>
    /// Switches between the normal pair (1, 0.3) and the fast pair (3.5, 0.08).
    /// </summary>
    public void ChangeToFasterSpeed(bool b)
    {
        if(b)
        {
            animSpeed = 3.5f;
            transSpeed = 0.08f;
        }
        else
        {
            animSpeed = 1;
            transSpeed = 0.3f;
        }
    
    }
    public void ShowPauseMenu(bool buttonsAnim,  bool showButtons) {
        gameObject.SetActive(true);
		ButtonCollider(false);
		StartCoroutine(Show(buttonsAnim, showButtons));
	}
	
    public void HidePauseMenu(bool buttonsAnim, bool showButtons){
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
	
	public void BackFromPause(){
		StartCoroutine(Back());
	}
	
	IEnumerator Back() {
		ShowButtons(false);
		ButtonCollider(false);
		// The reverse button clips play out during this wait before the game resumes.
		yield return new WaitForSeconds(0.8f);
        InGameHUD.Instance().InGameButtonsActive(true);
        
        CameraFollow.Instance().isCustomZoom = true;
		Level_Manager.PauseGame(false);
        
		// In strategic mode, zoom, drag and selection are switched on, unless the zombie panel is
		// open, in which case none of them is turned on here.
		if(Level_Manager.Instance().isStrategicMode && !InGameHUD.Instance().isZombiePanelOpen)
        {
		    CameraFollow.Instance().cameraZoom.ON();
		    CameraFollow.Instance().dragCamera.ON();
		    CameraFollow.Instance().selectObject.ON();
        }
        
		
		if(!Level_Manager.Instance().isStrategicMode)
        {
		   CameraFollow.Instance().selectObject.ON();
        }
		
		// Outside strategic mode with no active zombies left, the level switches into strategic
		// mode and marks an object as selected.
		if(!Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().ListOfActiveZombies.Count == 0)
		{
		   Level_Manager.StrategicMode(true);
           CameraFollow.Instance().isSelectedObject = true;
		   CameraFollow.Instance().selectObject.ON();
		}
        gameObject.SetActive(false);
		
	}
    IEnumerator Show(bool buttonsAnim, bool showButtons)
    {
        yield return new WaitForSeconds(0.5f);
        if (buttonsAnim)
        {
            ShowButtons(showButtons);
        }
        yield return new WaitForSeconds(0.3f);
        ButtonCollider(true);
    }

	
    IEnumerator Hide(bool buttonsAnim,  bool showButtons)
    {
        if (buttonsAnim)
        {
			ShowButtons(showButtons);
		}
		ButtonCollider(false);
		yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
	
	void ShowButtons(bool b)
	{
		if(b)
		{
			button1.animation["ShowButton"].speed = 1;
			button1.animation.Play();
			button2.animation["ShowButton2"].speed = 1;
			button2.animation.Play();
			button3.animation["ShowButton3"].speed = 1;	
			button3.animation.Play();
		}
		else
		{
		   button1.animation["ShowButton"].speed = -1;
           button1.animation["ShowButton"].time = button1.animation["ShowButton"].length;
        	button1.animation.Play("ShowButton");
			button2.animation["ShowButton2"].speed = -1;
			button2.animation["ShowButton2"].time = button2.animation["ShowButton2"].length;
        	button2.animation.Play("ShowButton2");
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
       
        // Unlike the button colliders, tutorialButton is not null-checked, so it must be assigned.
        tutorialButton.enabled = b;
	}
    
	public void ShowButtonForce() {
		colButton1.enabled = true;
		colButton2.enabled = true;
		colButton3.enabled = true;
		// Assigning each clip's time to itself leaves its position unchanged. Play then runs the
		// default clip at whatever speed was last set, while the colliders are enabled at once,
		// without waiting.
		button1.animation["ShowButton"].time = button1.animation["ShowButton"].time;
		button1.animation.Play();
		button2.animation["ShowButton2"].time = button2.animation["ShowButton2"].time;
		button2.animation.Play();
		button3.animation["ShowButton3"].time = button3.animation["ShowButton3"].time;
		button3.animation.Play();
	}
}
