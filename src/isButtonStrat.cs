/*
 * Calls ChangeLabel on the Button in but once, on the first press only.
 */
using UnityEngine;
using SmoothMoves;

public class isButtonStrat : MonoBehaviour {

	public Button but;

	private bool canClick = true;

	void OnPress() {

		if(canClick){
			Debug.Log ("Change PRess");
			but.ChangeLabel ();
			// Nothing sets this back to true, so later presses do nothing.
			canClick = false;
		}


	}




}
