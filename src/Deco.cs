/*
 * Swaps the hidden decoration object for the active one, and plays the unlock particles only when
 * they are assigned.
 */
using UnityEngine;

public class Deco : MonoBehaviour 
{

	public GameObject activeDeco;
	public GameObject hideDeco;
	
	public ParticleSystem partiUnlock;
	
	public void ShowDeco()
	{
		activeDeco.SetActive(true);
		hideDeco.SetActive(false);
		if (partiUnlock)
		{
			partiUnlock.Play();
		}
	}
}
