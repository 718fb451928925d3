/*
 * Animates the path to the next level. A coroutine unlocks the dots one by one, 0.2 seconds apart,
 * with a looping draw sound and a particle for each dot. It then plays the new-level sound and
 * unlocks the next level through levelStat. LineUnlock and LineHide switch every dot at once, with
 * no animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lines : MonoBehaviour 
{ 
	
	public List<GameObject> points;
	public List<ParticleSystem> partiDot;
	
	public MM_LevelStats levelStat;
	
	GameObject go;
	
	void Awake()
	{
		// The particles stay hidden until the animation reaches their dot.
		foreach(ParticleSystem ps in partiDot)
		{
			ps.gameObject.SetActive(false);
		}
	}
	
	public void ShowLineToNextButton()
	{
		StartCoroutine(LineShowAnim());
	}
	
	IEnumerator LineShowAnim()
	{
		// i walks partiDot in step with points, so partiDot needs at least as many entries as
		// points. With 5 points there are six 0.2-second waits, so levelStat is called after about
		// 1.2 seconds.
		int i = 0;

		if (Sound_Manager.Instance().playSFX)
		{
			LevelSelectMusic.Instance().audioSource.clip = LevelSelectMusic.Instance().Minimap_draw_path_loop;
			LevelSelectMusic.Instance().audioSource.loop = true;
			LevelSelectMusic.Instance().audioSource.Play();
		}
			
		foreach(GameObject ls in points)
		{
			yield return new WaitForSeconds(0.2f);
			ls.GetComponent<UISprite>().spriteName = "Map_Dot_Unlocked";
			ls.animation.Play();
			partiDot[i].gameObject.SetActive(true);
			partiDot[i].Play();
			i++;
		}
		yield return new WaitForSeconds(0.2f);
		
		if (Sound_Manager.Instance().playSFX)
		{
			LevelSelectMusic.Instance().audioSource.loop = false;
			LevelSelectMusic.Instance().audioSource.Stop();
			LevelSelectMusic.Instance().audioSource.clip = LevelSelectMusic.Instance().Minimap_show_new_level;
			LevelSelectMusic.Instance().audioSource.Play();
		}
			
		if (levelStat)
		{
			levelStat.UnlockNextLevel();
		}
	}
	
	public void LineUnlock()
	{
		foreach(GameObject sprite in points)
		{
			sprite.GetComponent<UISprite>().spriteName = "Map_Dot_Unlocked";
		}
	}
	
	public void LineHide()
	{
		foreach(GameObject sprite in points)
		{
			sprite.GetComponent<UISprite>().spriteName = "Map_Dot_Locked";
		}
	}
}
