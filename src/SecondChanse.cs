using UnityEngine;

/// <summary>
/// Second chance (resurrection of the last dead zombie), on the InGameHUD object. It costs one
/// zombie's price or a free second chance; the price tag shows only when no free ones are left.
/// </summary>
public class SecondChanse : MonoBehaviour
{
	public GameObject secondChancePanel;
	public GameObject costTag;
	public UILabel costLabel;

	public void UpdateCost()
	{
		costTag.SetActive(Game_Manager.GetFreeSecondChanceResources() == 0);
		costLabel.text = Game_Manager.GetOneZombieCost().ToString();
	}

	/// <summary>
	/// Leaves resurrection mode without bringing a zombie back and gives the in-game buttons back.
	/// </summary>
	public void CancelSC()
	{
		InGameHUD.Instance().isResurrectionMenu = false;
		Level_Manager.Instance().isResurrectionMode = false;
		secondChancePanel.SetActive(false);
		InGameHUD.Instance().InGameButtonsActive(true);
	}
}
