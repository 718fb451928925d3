/*
 * Fades the shared material's _TintColor between two grey tints with Color.Lerp(bC, aC, alpha):
 * alpha 1 gives aC, whose alpha is 0, and alpha 0 gives bC, whose alpha is 0.5. While fade is set,
 * alpha rises toward 1; otherwise it falls toward minAlpha, at speed per second in both cases.
 * stopEverthing freezes the fade.
 */
using UnityEngine;

public class animFade : MonoBehaviour
{

	private Color myColor;
	public bool fade;
	private Color aC = new Color( 0.5f, 0.5f, 0.5f, 0.0f );
	private Color bC = new Color( 0.5f, 0.5f, 0.5f, 0.5f );
	public Material myMaterial;
	
	public float speed = 1.0f;
	public float alpha = 1.0f;
	/// <summary>
	/// With the default minAlpha of 1, alpha can never exceed it, so the falling branch never runs
	/// until a lower value is set.
	/// </summary>
	public float minAlpha = 1.0f;
	public bool stopEverthing;


	private void Awake()
	{
		// Using sharedMaterial means the tint change reaches every renderer that shares this
		// material.
		myMaterial = renderer.sharedMaterial;
	}
	
	private void Update()
	{
		if(!stopEverthing && myMaterial != null)
		{
			if (fade && alpha < 1)
			{
				alpha += Time.deltaTime * speed;
				if( alpha >= 1.0)
					alpha = 1.0f;
				myColor =   Color.Lerp( bC, aC, alpha );
				myMaterial.SetColor("_TintColor", myColor);
			}
			
			if (!fade && alpha > minAlpha)
			{
				alpha -= Time.deltaTime * speed;
				if( alpha <= minAlpha)
					alpha = minAlpha;
				
				myColor =   Color.Lerp( bC, aC, alpha );
				myMaterial.SetColor("_TintColor", myColor);
			}
		}
	}
	
	public void blinkBlinkBaby()
	{
		if(myMaterial != null)
		{
			myMaterial.SetColor("_TintColor", aC);
			// Setting alpha to 1 with fade on leaves both Update branches false, so the clear tint
			// stays until fade or alpha is changed elsewhere.
			fade = true;
			alpha = 1.0f;
		}
	}
}
