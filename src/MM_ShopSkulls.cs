/*
 * Applies shop rewards. Each Dodanie method reports the purchase through Game_Manager and passes a
 * fixed amount to the matching Game_Manager resource method. It then refreshes the menu manager's
 * info panel and, when one exists, the in-game HUD's panel. A static instance, set in Awake or
 * found on the first Instance call, lets other scripts reach this component without holding a
 * reference.
 */
using UnityEngine;

public class MM_ShopSkulls : MonoBehaviour 
{
	
	public MM_Manager mm_manager;
	
	public UILabel price01;
	public UILabel price02;
	public UILabel price03;
	public UILabel price05;
	
	public UILabel deadLingsPack01price;
	public UILabel deadLingsPack02price;
	public UILabel deadLingsPack03price;

	
	public UILabel eliminator01price;
	public UILabel eliminator02price;
	public UILabel eliminator03price;
	
	public UILabel resu01price;
	public UILabel resu02price;
	public UILabel resu03price;
	
	public UILabel bundle01price;
	public UILabel bundle02price;
	public UILabel bundle03price;
	
	public UILabel unlimitedRestartsPrice;
	
	public UILabel unlockWorldPrice;
	
	bool canMakePayments;
	
	//trial version
	public bool isTrialMode;
	public UnlockLevel unlockedLevel;
	
	
	
	private static MM_ShopSkulls instance;
	
	public UILabel chestOfSkullsLabel200500;
	public GameObject isTrialLabel;
	public GameObject isTrialLabel2;
	public GameObject shopButton;
	
	/// <summary>
	/// Returns the cached instance. If none is cached, it searches the scene with FindObjectOfType,
	/// which yields null when no MM_ShopSkulls exists.
	/// </summary>
	public static MM_ShopSkulls Instance()
	{
		if( instance != null )
			return instance;
		 
		instance = FindObjectOfType( typeof(MM_ShopSkulls) ) as MM_ShopSkulls;
		return instance;
	}

	void Awake()
	{
		// This overwrites the cached instance, so with several MM_ShopSkulls objects, Instance
		// returns the one that woke last.
		instance = this;
	}
	void CheckPricesOnStore()
	{
		
	}
	
	void ShowFakePrices()
	{			
	}

	public void BuySkulls25()
	{
	}
	
	void BuySkulls60()
	{
	}
	
	void BuySkulls100()
	{
	}
	
	void BuySkulls500()
	{
	}
	
	void BuyDeadlingsPack01()
	{
		Debug.Log(" BuyDeadlingsPack01");
	}
	
	void BuyDeadlingsPack02()
	{
		Debug.Log(" BuyDeadlingsPack02");
	}

	void BuyDeadlingsPack03()
	{
		Debug.Log(" BuyDeadlingsPack03");
	}

	void BuyPowerUpSecondPack01()
	{
		Debug.Log("BuyPowerUpSecondPack01 ");
	}

	void BuyPowerUpSecondPack02()
	{
		Debug.Log("BuyPowerUpSecondPack02 ");
	}

	void BuyPowerUpSecondPack03()
	{
		Debug.Log(" BuyPowerUpSecondPack03");
	}

	void BuyPowerUpElimiPack01()
	{
		Debug.Log("BuyPowerUpElimiPack01 ");
	}

	void BuyPowerUpElimiPack02()
	{
		Debug.Log(" BuyPowerUpElimiPack02");
	}

	void BuyPowerUpElimiPack03()
	{
		Debug.Log(" BuyPowerUpElimiPack03");
	}

	void BuyPowerUpBundlePack01()
	{
		Debug.Log(" BuyPowerUpBundlePack01");
	}

	void BuyPowerUpBundlePack02()
	{
		Debug.Log(" BuyPowerUpBundlePack02");
	}

	public void BuyPowerUpBundlePack03()
	{
		Debug.Log(" BuyPowerUpBundlePack03");
	}

	void BuyUnlimitedRestartRealMoney()
	{
		Debug.Log("BuyUnlimitedRestart");
	}
	
	void BuyWorld02()
	{
		Debug.Log("BuyWorld02");
	}
	void BuyWorld03()
	{
		Debug.Log("BuyWorld03");
	}
	void BuyWorld04()
	{
		Debug.Log("BuyWorld04");
	}
	
	/// <summary>
	/// The skull packs pass their amount to Game_Manager.AddSkulls and also play mm_manager's skull
	/// particles. This pack also logs the resulting total.
	/// </summary>
	public void DodanieCzaszek25()
	{
		Game_Manager.Instance().flurryZakupCzaszuni25();
		Game_Manager.AddSkulls(25);
		Debug.Log("Dodanie czaszek " + Game_Manager.GetAllSkulls());
		// mm_manager is checked with Unity's object test, so an unassigned or destroyed manager is
		// skipped instead of throwing.
		if (mm_manager)
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		// InGameHUD.Instance is called twice here, and the HUD refresh runs only when the first
		// call returns an object.
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieCzaszek60()
	{
		Game_Manager.Instance().flurryZakupCzaszuni60();
		// Works the same way as the 25 pack, with 60 and no debug log.
		Game_Manager.AddSkulls(60);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieCzaszek100()
	{
		Game_Manager.Instance().flurryZakupCzaszuni100();
		Game_Manager.AddSkulls(100);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieCzaszek200()
	{
		if (mm_manager)
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	/// <summary>
	/// The second-chance packs pass 10, 30 or 80 and refresh the panels without playing the skull
	/// particles.
	/// </summary>
	public void DodanieReanim10()
	{
		Game_Manager.Instance().flurryZakupReanim01();
		Game_Manager.SetFreeSecondChanceResources(10);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieReanim30()
	{
		Game_Manager.Instance().flurryZakupReanim02();
		Game_Manager.SetFreeSecondChanceResources(30);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieReanim80()
	{
		Game_Manager.Instance().flurryZakupReanim03();
		Game_Manager.SetFreeSecondChanceResources(80);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}

	/// <summary>
	/// The eliminator packs follow the same pattern, passing 10, 30 or 80 to
	/// SetFreeEliminatorResources.
	/// </summary>
	public void DodanieEliminator10()
	{
		Game_Manager.Instance().flurryZakupDestruct01();
		Game_Manager.SetFreeEliminatorResources(10);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieEliminator30()
	{
		Game_Manager.Instance().flurryZakupDestruct02();
		Game_Manager.SetFreeEliminatorResources(30);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieEliminator80()
	{
		Game_Manager.Instance().flurryZakupDestruct03();
		Game_Manager.SetFreeEliminatorResources(80);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}

	/// <summary>
	/// The zombie packs pass 20, 60 or 200 to SetFreeZombieResources.
	/// </summary>
	public void DodanieZombiePack20()
	{
		Game_Manager.Instance().flurryZakupZombiePack01();
		Game_Manager.SetFreeZombieResources(20);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieZombiePack60()
	{
		Game_Manager.Instance().flurryZakupZombiePack02();
		Game_Manager.SetFreeZombieResources(60);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieZombiePack200()
	{
		Game_Manager.Instance().flurryZakupZombiePack03();
		Game_Manager.SetFreeZombieResources(200);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}

	/// <summary>
	/// A bundle passes one amount, here 30, to all three resource methods, so every resource in the
	/// bundle gets the same count.
	/// </summary>
	public void DodanieBundle30()
	{
		Game_Manager.Instance().flurryZakupBundle01();
		Game_Manager.SetFreeZombieResources(30);
		Game_Manager.SetFreeSecondChanceResources(30);
		Game_Manager.SetFreeEliminatorResources(30);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieBundle90()
	{
		Game_Manager.Instance().flurryZakupBundle02();
		Game_Manager.SetFreeZombieResources(90);
		Game_Manager.SetFreeSecondChanceResources(90);
		Game_Manager.SetFreeEliminatorResources(90);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	public void DodanieBundle240()
	{
		Game_Manager.Instance().flurryZakupBundle03();
		Game_Manager.SetFreeZombieResources(240);
		Game_Manager.SetFreeSecondChanceResources(240);
		Game_Manager.SetFreeEliminatorResources(240);
		if (mm_manager)
		{
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().InfoPanel();
		}
	}
	
	/// <summary>
	/// Grants unlimited restarts and updates the menu. When a HUD exists, it also closes the
	/// restart menu through the HUD's window manager.
	/// </summary>
	public void SetUnlimitedRestarts()
	{
		Game_Manager.SetUnlimitedRestarts();
		if (mm_manager)
		{
			// Unity looks up the BuyUnlimitedRestarts coroutine by name on mm_manager at run time.
			// A coroutine started by string can be stopped only by StopCoroutine with the same
			// name.
			mm_manager.StartCoroutine("BuyUnlimitedRestarts");
			mm_manager.InfoPanel();
		}
		if (InGameHUD.Instance() != null)
		{
			InGameHUD.Instance().hudWindowManager.restartMenu.ExitRestartMenu();
		}
	}
	
	public void BuyFullVer()
	{
	}

}
