/*
 * On start, if a sprite is assigned, sets it and the button message's target method. isRight gives
 * the No sprite and NoBuyRescuePack; otherwise the button gets the Yes sprite and BuyRescuePack.
 */
using UnityEngine;

public class iOSButtonReplace : MonoBehaviour {

	public bool isRight;
	public UISprite sprite;
	public UIButtonMessage message;
	
	// Use this for initialization
	void Start ()
	{
		if(sprite != null)
		{
			if(isRight)
				NoButton();
			else
				YesButton();
		}
	}
	
	private void YesButton()
	{
		sprite.spriteName = "BtnDown_Yes";
		message.functionName = "BuyRescuePack";
	}
	
	private void NoButton()
	{
		sprite.spriteName = "BtnDown_No";
		message.functionName = "NoBuyRescuePack";
	}
}
