/*
 * Each frame this places the object 100 units left of the followed object's local x, at a fixed y
 * of -1000 and z of -100, so objectToFollow must be assigned.
 */
using UnityEngine;

public class MM_SkullFollow : MonoBehaviour 
{
	public Transform objectToFollow;
	
	Transform myTrans;
	
	float objScale;
	
	void Awake()
	{
		myTrans = transform;
	}

	// Update is called once per frame
	void Update () 
	{
		myTrans.localPosition = new Vector3(objectToFollow.localPosition.x-100.0f, -1000.0f, -100.0f);
		
		
		
	}
}
