/*
 * Reveals the level-complete panel's three stars one after another. Start hides all three stars
 * and starts ShowStars. ShowStars plays the background's Show clip, then for each star activates
 * it, waits 0.4 s and plays Idle, with a 1 s gap before the next star.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUD_LevelCompletePanel : MonoBehaviour
{
    public SmoothMoves.BoneAnimation panelBackGround;
	public SmoothMoves.BoneAnimation Star01;
	public SmoothMoves.BoneAnimation Star02;
	public SmoothMoves.BoneAnimation Star03;
	
	
    /// <summary>
    /// Runs the same reveal again without first deactivating the stars.
    /// </summary>
    public void StartAnimation()
    {
        StartCoroutine(ShowStars());
    }
	
    // Use this for initialization
    void Start() {
		Star01.gameObject.SetActive(false); 
		Star02.gameObject.SetActive(false); 
		Star03.gameObject.SetActive(false); 
        StartCoroutine(ShowStars());
    }
	
    IEnumerator ShowStars() {
		panelBackGround.Play("Show");
		Star01.gameObject.SetActive(true); 
        yield return new WaitForSeconds(0.4f);
		Star01.Play("Idle");
        yield return new WaitForSeconds(1f);
		Star02.gameObject.SetActive(true); 
        yield return new WaitForSeconds(0.4f);
		Star02.Play("Idle");
        yield return new WaitForSeconds(1f);
		Star03.gameObject.SetActive(true); 
        yield return new WaitForSeconds(0.4f);
		Star03.Play("Idle");
	}
}
