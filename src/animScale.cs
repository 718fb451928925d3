/*
 * Pulses the object's x and y scale up and down at a constant rate, switching direction when x
 * reaches outScale or falls to inScale.
 */
using UnityEngine;

public class animScale : MonoBehaviour {

    private Transform myTransform;					
    public float speed = 45.0F;						
    public float inScale = 0.5F;					
    public float outScale = 1.5F;				
    private bool grow = true;
	/// <summary>
	/// The zero z component leaves depth scale unchanged.
	/// </summary>
	private Vector3 Multiplier = new Vector3	( 1.0f , 1.0f, 0.0f);
   
    void Start()
    {
        myTransform = transform;
    }

    void Update () {					
	
        if (grow)
        {
			// With speed 45 at 60 fps, scale changes by 0.75 per frame, so it can overshoot
			// outScale or inScale by up to one step.
			myTransform.localScale += Multiplier * Time.deltaTime * speed;

            if (myTransform.localScale.x >= outScale)
            {
                grow = false;
            }
        }
        else
        {
			myTransform.localScale -= Multiplier * Time.deltaTime * speed;


            if (myTransform.localScale.x <= inScale)
            {
                grow = true;
            }
        }
	}
}
