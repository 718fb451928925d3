using UnityEngine;

/// <summary>
/// A floor button. It registers itself in Level_Manager.ListOfButtons; the HUD shows its markers
/// (the animFade children) in the planning view and hides them while the zombie choice panel is
/// open.
/// </summary>
public class Button_Ground_01 : MonoBehaviour
{
	private animFade[] markers;

	void Awake()
	{
		markers = GetComponentsInChildren<animFade>(true);
	}

	void Start()
	{
		Level_Manager.Instance().ListOfButtons.Add(this);
	}

	public void ShowMarker()
	{
		foreach (animFade af in markers)
			af.fade = false;
	}

	public void HideMarker()
	{
		foreach (animFade af in markers)
			af.fade = true;
	}
}
