/*
 * Spins its object about the local z axis at speed degrees per second, optionally picking a random
 * speed at start.
 */
using UnityEngine;

public class animRotate : MonoBehaviour
{
	private Transform myTransform;
	
	public float speed = 45;
	public bool isRandomRotateSpeed;
	
	private void Start()
	{
		myTransform = transform;
		
		if (isRandomRotateSpeed)
		{
			// The integer form of Random.Range excludes its upper bound, so the speed is a whole
			// number from 30 to 299.
			speed = Random.Range( 30, 300 );
		}
	}
	
	private void Update()
	{
		myTransform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
