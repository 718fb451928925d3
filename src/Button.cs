using UnityEngine;

/// <summary>
/// A menu button whose caption is swapped once, when isButtonStrat reports the first press.
/// </summary>
public class Button : MonoBehaviour
{
	public UILabel label;
	public string newText;

	public void ChangeLabel()
	{
		label.text = newText;
	}
}
