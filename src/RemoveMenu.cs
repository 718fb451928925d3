using UnityEngine;

/// <summary>
/// Remove mode, on the InGameHUD object: a machine is taken off the level for skulls or a free
/// eliminator. Free eliminators replace the price, so the price tag shows only when none are left.
/// </summary>
public class RemoveMenu : MonoBehaviour
{
	public GameObject removePanel;
	public GameObject costTag;
	public UILabel costLabel;

	public void UpdateCost()
	{
		costTag.SetActive(Game_Manager.GetFreeEliminatorResources() == 0);
		costLabel.text = Game_Manager.GetRemoveMachineCost().ToString();
	}

	/// <summary>
	/// Leaves remove mode and gives the in-game buttons back.
	/// </summary>
	public void ExitRemoveMode()
	{
		InGameHUD.Instance().isRemoveMenuOpen = false;
		Level_Manager.Instance().isRemoveMode = false;
		removePanel.SetActive(false);
		InGameHUD.Instance().InGameButtonsActive(true);
	}
}
