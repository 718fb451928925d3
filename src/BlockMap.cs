/*
 * Each frame, if the local x passes either edge, this restarts the TweenPosition cached by Start
 * so the map eases back inward over 0.15 seconds.
 */
using UnityEngine;

public class BlockMap : MonoBehaviour {

	TweenPosition tp;
	
	// Use this for initialization
	void Start () 
	{
		tp = gameObject.GetComponent<TweenPosition>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (transform.localPosition.x > 390.0f)
		{
			tp.Reset();
			// The tween starts at the edge rather than the current x. An overshoot to x 420
			// therefore snaps to 390 before easing to 260.
			tp.from = new Vector3(390.0f, transform.localPosition.y, transform.localPosition.z);
			tp.to = new Vector3(260.0f, transform.localPosition.y, transform.localPosition.z);
			tp.duration = 0.15f;
			tp.Play (true);
		}
		
		if (transform.localPosition.x < -4590.0f)
		{
			tp.Reset();
			tp.from = new Vector3(-4590.0f, transform.localPosition.y, transform.localPosition.z);
			tp.to = new Vector3(-4430.0f, transform.localPosition.y, transform.localPosition.z);
			tp.duration = 0.15f;
			tp.Play (true);
		}
	}
}
