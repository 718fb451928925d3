/*
 * Controls the system pointer: Start hides and locks it, EnableCursor shows it with cursorTexture,
 * and ShowCursor toggles visibility while switching UICamera between mouse and controller input.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour
{
	public Texture2D cursorTexture;
	CursorMode cursorMode = CursorMode.Auto;
	
	Vector2 hotSpot = Vector2.zero;
	public bool isCursorOn = false;
			
	void Start ()
	{
		DisableCursor();
	}

	public void ShowCursor (bool b)
	{
		// Unlike EnableCursor and DisableCursor, this leaves the lock state and isCursorOn
		// unchanged.
		Screen.showCursor = b;
		
		if(UICamera.Instance() != null) {
			if(b) {
				UICamera.Instance().useMouse = true;
				UICamera.Instance().useController = false;
			}
			else {
				UICamera.Instance().useMouse = false;
				UICamera.Instance().useController = true;
			}
		}
	}
	
	public void DisableCursor(){
		Screen.showCursor = false;
		Screen.lockCursor = true;
		
		isCursorOn = false;
	}
	
	public void EnableCursor(){
		Screen.showCursor = true;
		Screen.lockCursor = false;
		
		isCursorOn = true;
		Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
	}
}
