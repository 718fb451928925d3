/*
 * While action is set, grows or shrinks the object's x and y scale at speed units per second. A
 * shrink stops at inScale and a grow stops at the x scale recorded at start. Each finish clears
 * action and flips fade, so the next run goes the other way.
 */
using UnityEngine;

public class animScaleOnce : MonoBehaviour
{

	
	private Transform myTransform;
	private Vector3 Multiplier = new Vector3(1,1,0);
	
	public bool fade;
	public bool action;
	public float inScale;
	private float outScale;
	public float speed = 45;
	
	private void Start()
	{
		myTransform = transform;
		// Only the starting x scale is recorded, so a finished grow also sets y to that x value.
		outScale = myTransform.localScale.x;
	}
	
	private void Update()
	{
		if (action)
		{
			if (fade)
			{
				myTransform.localScale -= Multiplier * Time.deltaTime * speed;
				if (myTransform.localScale.x <= inScale)
				{
					action = false;
					fade = false;
					// Multiplying by (1, 1, 0) sets x and y to the target and z to 0 when the
					// scale snaps.
					myTransform.localScale = Multiplier * inScale;
				}
			}
			else
			{
				myTransform.localScale += Multiplier * Time.deltaTime * speed;
				if (myTransform.localScale.x >= outScale)
				{
					action = false;
					fade = true;
					myTransform.localScale = Multiplier * outScale;
				}
			}
		}
	}
}
