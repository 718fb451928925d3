/*
 * Runs the world-purchase dialog. Each BuyWorld method opens the worldInfo panel and points the
 * whatWorldToBuy button at a matching function name, and ExitBuyWord closes it. Each UnlockWorld
 * method marks its world unlocked in Game_Manager, reports the unlock with the pack number,
 * restarts the level select and info panel through MM_Manager, then closes the dialog.
 */
using UnityEngine;

public class UnlockLevel : MonoBehaviour
{
	public UIButtonMessage whatWorldToBuy;
	public GameObject worldInfo;
	private int worldUnlockCost = 125;
	
	private void Awake()
	{
		// Hiding the panel in Awake makes it start closed even if it was left active in the scene.
		worldInfo.SetActive(false);
	}
	
	public void BuyWorld02()
	{
		worldInfo.SetActive(true);
		// The button later sends a message under this name, so the name must match a method on the
		// button's target. Choosing another world overwrites it.
		whatWorldToBuy.functionName = "BuyWorld02";
	}

	public void BuyWorld03()
	{
		worldInfo.SetActive(true);
		whatWorldToBuy.functionName = "BuyWorld03";
	}

	public void BuyWorld04()
	{
		worldInfo.SetActive(true);
		whatWorldToBuy.functionName = "BuyWorld04";
	}
	
	public void ExitBuyWord()
	{
		worldInfo.SetActive(false);
	}
	
	public void UnlockWorld02()
	{	
			// The unlock is written before the level select is restarted and before the dialog is
			// closed.
			Game_Manager.SetWorld02Unlocked();
		
			//Sent flurry info
			Game_Manager.Instance().flurryUnlockLevelPack(2);
			MM_Manager.Instance().mm_levelSelect.StartMM_Select();
			MM_Manager.Instance().InfoPanel();
			
		ExitBuyWord();
	}
	
	public void UnlockWorld03()
	{	
			Game_Manager.SetWorld03Unlocked();
		
			//Sent flurry info
			Game_Manager.Instance().flurryUnlockLevelPack(3);
			MM_Manager.Instance().mm_levelSelect.StartMM_Select();
			MM_Manager.Instance().InfoPanel();
		
		ExitBuyWord();
	}
	
	public void UnlockWorld04()
	{
			Game_Manager.SetWorld04Unlocked();
		
			//Sent flurry info
			Game_Manager.Instance().flurryUnlockLevelPack(4);
			MM_Manager.Instance().mm_levelSelect.StartMM_Select();
			MM_Manager.Instance().InfoPanel();
		
		ExitBuyWord();
	}
}
