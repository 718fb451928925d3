/*
 * Offers shop actions that log their own name. Two of them then ask Game_Manager to restore
 * restarts or grant unlimited restarts; SkipTest only logs.
 */
using UnityEngine;

public class SkullShop : MonoBehaviour
{
	public void SkipTest()
	{
		Debug.Log ("Skip test");
	}
	
	public void BuyRestarts()
	{
		Debug.Log ("BuyRestarts");
		Game_Manager.RestoreRestarts();
	}
	
	public void BuyUnlimitedRestarts()
	{
		Debug.Log ("BuyUnlimitedRestarts");
		Game_Manager.SetUnlimitedRestarts();
	}
}
