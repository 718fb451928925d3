/*
 * Writes the configured sprite name to the UISprite and marks it changed every frame. Any other
 * change to the name is overwritten on the next frame.
 */
using UnityEngine;

public class ChangeUISprite : MonoBehaviour
{
	public string newSpriteName;
	
	private void Update ()
	{
		{
			GetComponent<UISprite>().spriteName = newSpriteName;
			GetComponent<UISprite>().MarkAsChanged();
		}
	}
}
