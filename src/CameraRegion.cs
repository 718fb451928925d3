/*
 * Works out, once at start, a region's reference points from its box collider's world bounds and a
 * child depth marker: two end points across the box, a depth point, and which side the marker lies
 * on.
 */
using UnityEngine;

public class CameraRegion : MonoBehaviour {

    [HideInInspector]
	public bool isLeftDownOriented;
    [HideInInspector]
    public Vector2 pointA;
    [HideInInspector]
	public Vector2 pointB;
    [HideInInspector]
	public Vector2 depthPoint;
    [HideInInspector]
	public Vector2 centroid;
	public bool isVertical = true;
	public bool followCameraInRegion = true;
	public bool ignoreDepthPoint = false;
	
	[HideInInspector]
	public BoxCollider box;
	
	// Use this for initialization
	void Start () 
	{
		// Needs a BoxCollider and a CameraRegionDepth on this object or a child, or the lookups
		// below fail.
		box = GetComponent<BoxCollider>();	
		centroid = box.bounds.center;
		
		if (isVertical)
		{
			// pointA is the top middle and pointB the bottom middle; e.g. centroid (10,5) with
			// height 4 gives (10,7) and (10,3).
			pointA = new Vector2(centroid.x,centroid.y + (box.bounds.size.y * 0.5f));
			pointB = new Vector2(centroid.x,centroid.y - (box.bounds.size.y * 0.5f));
			depthPoint = new Vector2(gameObject.GetComponentInChildren<CameraRegionDepth>().transform.position.x,centroid.y);
			// True when the marker sits left of this object's position; the horizontal branch
			// tests below instead.
			isLeftDownOriented = (transform.position.x > gameObject.GetComponentInChildren<CameraRegionDepth>().transform.position.x)?true:false;
		}
		else
		{
			pointA = new Vector2(centroid.x + (box.bounds.size.x * 0.5f), centroid.y);
			pointB = new Vector2(centroid.x - (box.bounds.size.x * 0.5f), centroid.y);
			depthPoint = new Vector2(centroid.x,gameObject.GetComponentInChildren<CameraRegionDepth>().transform.position.y);
			isLeftDownOriented = (transform.position.y > gameObject.GetComponentInChildren<CameraRegionDepth>().transform.position.y)?true:false;
		}
	}
}
