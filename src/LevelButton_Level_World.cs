using UnityEngine;

/// <summary>
/// A level button on the level-select map. isUnlocked is true once the level has been passed
/// (Game_Manager's "islvlUnlocked" key), so the first button not yet passed is the level to play
/// next. Only a playable button can be picked. The button's sprite is the first UISprite on the
/// button or under it.
/// </summary>
public class LevelButton_Level_World : MonoBehaviour
{
	public string levelName;
	public bool isUnlocked;
	[HideInInspector] public bool isPlayable;

	// The sprite that shows the button's state; Unselect puts it back.
	private string stateSprite = "LevelSelect_Btn_Locked";

	/// <summary>
	/// Locked buttons show the locked sprite. The next level to play shows the nightmare sprite in
	/// dark mode and the normal one otherwise; passed levels show the normal sprite.
	/// </summary>
	public void SetState(bool passed, bool playable, bool nightmare)
	{
		isUnlocked = passed;
		isPlayable = playable;
		if (!playable)
			stateSprite = "LevelSelect_Btn_Locked";
		else if (nightmare && !passed)
			stateSprite = "LevelSelect_Btn_Nightmare";
		else
			stateSprite = "LevelSelect_Btn_Normal";
		Unselect();
	}

	public void Unselect()
	{
		GetComponentInChildren<UISprite>().spriteName = stateSprite;
	}

	/// <summary>
	/// Marks this button as the chosen one and hands its level to the play panel.
	/// </summary>
	public void Select()
	{
		MM_LevelSelect levelSelect = MM_Manager.Instance().mm_levelSelect;
		levelSelect.UnselectButtons();
		UICamera.selectedObject = gameObject;
		GetComponentInChildren<UISprite>().spriteName = "LevelSelect_Btn_Selected";
		levelSelect.selectedLevelInfo.LevelToPlay(levelName);
	}

	private void OnClick()
	{
		if (isPlayable)
			Select();
	}

	/// <summary>
	/// Selected by the controller (UICamera's selection moved onto it): a playable level is picked, as a click does.
	/// </summary>
	private void OnSelect(bool selected)
	{
		if (selected && isPlayable)
			Select();
	}
}
