/*
 * Each frame, clamps this camera's position so its visible rectangle stays inside corner
 * transforms held by CameraFollow. It uses the strategic corners when Level_Manager reports
 * strategic mode, otherwise the normal ones. Half-extents come from the viewport corners every
 * frame, so zoom changes are included.
 */
using UnityEngine;

public class CheckBoundaries : MonoBehaviour 
{

	Vector3 dragOrigin;
	Vector2 leftScreenView;
	Vector2 rightScreenView;
	float halfScreenW;
	float halfScreenH;
	int LayerGUI;
	
	Vector3 currentPos;
	
	Transform myTransform;
	Vector3 temporaryVector;

    CameraFollow camInstance;

	void Awake()
	{
        myTransform = transform;
        // CameraFollow must sit on the same object as this camera.
        camInstance = camera.GetComponent<CameraFollow>();
	}

	void Update ()
	{   
		// Viewport (0,0) and (1,1) give world bottom-left and top-right; e.g. (-8,-5) and (8,5)
		// yield halfScreenW 8 and halfScreenH 5.
		leftScreenView = camera.ViewportToWorldPoint(Vector3.zero);
		setTemporaryVector(1,1,0);
		rightScreenView = camera.ViewportToWorldPoint(temporaryVector);
		
		halfScreenH = Mathf.Abs((leftScreenView.y - rightScreenView.y)/2);
		halfScreenW = Mathf.Abs((leftScreenView.x - rightScreenView.x)/2);
		
		if(Level_Manager.Instance().isStrategicMode)
		{
            // The centre is kept between left + half-width and right − half-width, and the "Right"
            // corner's y serves as the top limit.
            setTemporaryVector(Mathf.Clamp(myTransform.position.x, camInstance.bottomStrategicLeft.position.x + halfScreenW, camInstance.bottomStrategicRight.position.x - halfScreenW),
                               Mathf.Clamp(myTransform.position.y, camInstance.bottomStrategicLeft.position.y + halfScreenH, camInstance.bottomStrategicRight.position.y - halfScreenH), 
                               myTransform.position.z);
		}
		else 
		{
            setTemporaryVector(Mathf.Clamp(myTransform.position.x, camInstance.bottomLeft.position.x + halfScreenW, camInstance.bottomRight.position.x - halfScreenW),
                               Mathf.Clamp(myTransform.position.y, camInstance.bottomLeft.position.y + halfScreenH, camInstance.bottomRight.position.y - halfScreenH), 
                               myTransform.position.z);
		}
		myTransform.position = temporaryVector;
	}
	
	/// <summary>
	/// Overwrites the shared temporaryVector field, so callers must read it before the next call.
	/// </summary>
	public void setTemporaryVector(float x,float y,float z)
	{
		temporaryVector.x = x;
		temporaryVector.y = y;
		temporaryVector.z = z;
	}
}
