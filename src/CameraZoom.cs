/*
 * Zooms the orthographic camera after the frame's other updates. Input is a two-finger pinch on
 * touch devices, or else the scroll wheel, PageUp/PageDown or the pad triggers. Each step moves
 * orthographicSize by speed and clamps it between MINSCALE and MAXSCALE. The touch path sizes this
 * object's camera, while the other path sizes Camera.main. ON and OFF toggle this zooming. With
 * zoom off, in strategic mode, with a spawner selected and custom zoom set on CameraFollow, zoom
 * inputs or a long mouse drag close the HUD's zombie choose panel instead.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {

	Camera selectedCamera;
	/// <summary>
	/// Change in orthographicSize per zoom step, in world units.
	/// </summary>
	int speed = 6;
	float MINSCALE = 60;
	public float MAXSCALE = 345;
    /// <summary>
    /// Finger speeds are in pixels per second.
    /// </summary>
    float minPinchSpeed = 7f;
    float maxPinchSpeed = 350f;
    float varianceInDistances = 6f;
    
    public bool isZoomOn = true;
    public bool canCustomZoom = true;
    public bool canSwypeOnZombieZoom = true;

    private float touchDelta = 0.0f;
    private float speedTouch0 = 0.0f;   
    private float speedTouch1 = 0.0f;

    private Vector3 dragOrigin;
    private Vector3 currentPos;
    
    void Start () 
	{
		selectedCamera = camera;
	}

    public void ON()
    {
        isZoomOn = true;
    }

    public void OFF()
    {
        isZoomOn = false;
    }

    bool flow=false;
    float currentDist;
    float lastDist;
    float distDelta;
    // Update is called once per frame
    void LateUpdate()
    {      
        if(isZoomOn)
        {            
            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.touches[0];
                Touch touchOne = Input.touches[1];

                if (touchZero.phase == TouchPhase.Moved && touchOne.phase == TouchPhase.Moved)
                {
                    currentDist = Vector2.Distance(touchZero.position, touchOne.position);
                    // Each finger's previous position is rebuilt by subtracting its deltaPosition,
                    // so distDelta > 0 means the fingers spread apart.
                    lastDist = Vector2.Distance(touchZero.position - touchZero.deltaPosition, touchOne.position - touchOne.deltaPosition);
                    
                    // Speeds are capped at maxPinchSpeed, and a pinch counts only if either finger
                    // exceeds minPinchSpeed, so slow drift is ignored.
                    speedTouch0 = touchZero.deltaPosition.magnitude / touchZero.deltaTime;
                    if (speedTouch0 > maxPinchSpeed)
                        speedTouch0 = maxPinchSpeed;
                    
                    speedTouch1 = touchOne.deltaPosition.magnitude / touchOne.deltaTime;
                    if (speedTouch1 > maxPinchSpeed)
                        speedTouch1 = maxPinchSpeed;

                    distDelta = currentDist - lastDist;
                    // Closing fingers widen the view, e.g. size 100 becomes 106, and spreading
                    // fingers narrow it, both within 60..MAXSCALE.
                    if ( distDelta < 0 && (speedTouch0 > minPinchSpeed || speedTouch1 > minPinchSpeed))
                    {
                        selectedCamera.orthographicSize = Mathf.Clamp( selectedCamera.orthographicSize + (1 * speed), MINSCALE, MAXSCALE);
                    }
                    else if ( distDelta > 0 && (speedTouch0 > minPinchSpeed || speedTouch1 > minPinchSpeed))
                    {
                        selectedCamera.orthographicSize = Mathf.Clamp( selectedCamera.orthographicSize - (1 * speed), MINSCALE, MAXSCALE);
                    }     
                }
            }
            else
            {
                // If inputs in both directions are held in one frame, the two steps cancel before
                // the clamp.
                if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKey(KeyCode.PageDown) || Input.GetAxis("TriggerLeft") > 0.0001f)
                {
                    Camera.main.orthographicSize += speed;
                }
                if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKey(KeyCode.PageUp) || Input.GetAxis("TriggerRight") > 0.0001f)
                {
                    Camera.main.orthographicSize -= speed;
                }
                Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, MINSCALE, MAXSCALE);
            }
        }


	    // This block runs only while normal zoom is off.
	    if (!isZoomOn && CameraFollow.Instance().dragCamera.isSpawnerSelected && Level_Manager.Instance().isStrategicMode && CameraFollow.Instance().isCustomZoom)
		{			
            // Trigger input also needs the pad's canLet before it closes the panel.
            if(Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKey(KeyCode.PageDown) || Input.GetKey(KeyCode.PageUp)
                        || ((Input.GetAxis("TriggerRight") > 0.0001f || Input.GetAxis("TriggerLeft") > 0.0001f) && Xbox_pad.Instance().canLet))
			{	
                InGameHUD.Instance().CloseZombieChoosePanel();
                Debug.Log("From camera zoom ");
			}	

            if (Input.GetMouseButtonDown(0))
            {
                // The press point is stored in world space, so drag distance is measured in world
                // units.
                dragOrigin = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                dragOrigin = camera.ScreenToWorldPoint(dragOrigin);
            }
            if (Input.GetMouseButton(0))
            {
                currentPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                currentPos = camera.ScreenToWorldPoint(currentPos);

                Vector3 dragDifference = dragOrigin - currentPos;
                // A drag of more than 5 world units from the press point closes the panel unless
                // canSwypeOnZombieZoom is set.
                if (dragDifference.magnitude > 5.0f && !canSwypeOnZombieZoom)
                {
                    InGameHUD.Instance().CloseZombieChoosePanel();
                }
            }
		}
	}
}
