/*
 * Gives every direct child's renderer one of two materials at start, using the low-RAM material
 * when Game_Manager reports a RAM limit.
 */
using UnityEngine;

public class ChangeGroupsTile : MonoBehaviour
{
	public Material normalMaterial;
	public Material lowRamMaterial;
	
	private bool lowRam;
	
	private  void Start()
	{
		lowRam = Game_Manager.getRamUsageLimit();
		
		// Iterating a Transform visits direct children only, not grandchildren.
		foreach (Transform child in transform)
		{
			if (lowRam)
			{
				child.renderer.material = lowRamMaterial;
			}
			else
			{
				child.renderer.material = normalMaterial;
			}
		}
	}
}
