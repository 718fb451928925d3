/*
 * Pans the camera from a one-finger touch drag, a left mouse drag or the arrow keys and axes, and
 * during a resurrection drag steers the zombie being resurrected toward the pointer through its
 * rigidbody instead. Update picks the input path: the drag methods store a world-space dragOrigin
 * at press time, and each frame they set movePos and myCurrPos, while the keyboard block builds
 * movePos in steps of 3 and sets keyPressed. The tail of Update then applies movePos, but only in
 * strategic mode and only while no follow target or resurrection drag is active. ON and OFF toggle
 * dragging through isDragCam.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour 
{
	/// <summary>
	/// Reused raycast result for the zombie line-of-sight check in both drag methods.
	/// </summary>
	RaycastHit hit;
	/// <summary>
	/// World point under the pointer at press time, taken at screen depth 0.
	/// </summary>
	private Vector3 dragOrigin;
	float halfScreenW, halfScreenH;
	private Vector3 currentPos;
	private Vector3 lastPos;
	private Transform myTransform;
	/// <summary>
	/// Private and set only in Awake, so Update takes the mouse and keyboard branch.
	/// </summary>
	private bool isMobile;
	public bool isDragCam;
	public bool isZoomCam;
	public bool isSpawnerSelected;
	private bool notResurNotDrag;
	public bool moveRight=true;
	public bool moveLeft=true;
	public bool moveUp=true;
	public bool moveDown=true;
	private Vector3 temporaryVector;
	/// <summary>
	/// True while arrow keys drive movePos; it blocks DragMouse and picks myKeyboardSpeed over the
	/// eased drag in Update.
	/// </summary>
	public bool keyPressed;
	/// <summary>
	/// Last pointer position in screen coordinates, kept so Update can project it again after the
	/// camera has moved.
	/// </summary>
	private Vector3 myCurrPos;
	private Vector3 myDragOrgin;
	private bool mouseDragOn;
	private bool isDragOn = true;
    /// <summary>
    /// Fraction of the drag gap applied per frame; a 10-unit gap moves the camera 1.2 units.
    /// </summary>
    public float mySpeed = 0.12f;
    public float myKeyboardSpeed = 3;
	/// <summary>
	/// Pan offset shared by every input path; Update applies it only when x or y exceeds 0.1 in
	/// magnitude.
	/// </summary>
	public Vector3 movePos = Vector3.zero;
	
	void Awake()
	{
		myTransform = transform;
		isMobile = false;
	}

	public void ON()
	{
		isDragCam = true;
	}

	public void OFF()
	{
		isDragCam = false;
	}
	
	void Update()
	{
        if (isMobile)
        {
			
			if ((Input.touchCount == 1 && Input.touchCount!=2)) 
			{
				if (isDragCam) 
				{
					DragCam();
				}
			}
			else if (Input.touchCount == 2 && Input.touchCount!=1)
			{
				isDragOn=false;
			}
        }
		else
		{
			if (isDragCam && !keyPressed )
			{
				DragMouse();
			}
            // Keyboard panning is ignored while the HUD is enabled.
            if (!Game_Manager.isHUDEnabled)
			{
				// Letting go of the last arrow after a key pan zeroes movePos and clears
				// keyPressed, which hands control back to mouse dragging.
				if (!Input.GetKey(KeyCode.UpArrow) 
				    && !Input.GetKey(KeyCode.RightArrow) 
				    && !Input.GetKey(KeyCode.DownArrow) 
				    && !Input.GetKey(KeyCode.LeftArrow) && keyPressed
				    )
				{
	                movePos = Vector3.zero;    
					keyPressed = false;
				}
				else
				{
	                // Axis input is read every frame, so it adds its 3 only while movePos does not
	                // already move that way; a held arrow, which also drives its axis, pans evenly.
	                if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxis("Vertical") > 0 && movePos.y <= 0)
	                {
                        movePos += Vector3.up*3;
						keyPressed = true;
	                }
	                if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxis("Vertical") < 0 && movePos.y >= 0)
	                {
                        movePos += Vector3.down*3;
						keyPressed = true;
	                }
	                if (Input.GetKeyDown(KeyCode.LeftArrow)|| Input.GetAxis("Horizontal") < 0 && movePos.x >= 0)
	                {
                        movePos += Vector3.left*3;
						keyPressed = true;
                    }
	                if (Input.GetKeyDown(KeyCode.RightArrow)|| Input.GetAxis("Horizontal") > 0 && movePos.x <= 0)
	                {
                        movePos += Vector3.right*3;
						keyPressed = true;
                    }
					
	                // Reached only while another arrow is still held, because releasing the last
	                // one takes the branch above; with Up and Right held movePos is (3,3,0), and
	                // releasing Up leaves (3,2,0).
	                if (Input.GetKeyUp(KeyCode.UpArrow))
	                {
                        movePos -= Vector3.up;
	                }
	                if (Input.GetKeyUp(KeyCode.DownArrow))
	                {
                        movePos -= Vector3.down;
	                }
	                if (Input.GetKeyUp(KeyCode.LeftArrow))
	                {
                        movePos -= Vector3.left;
                    }
	                if (Input.GetKeyUp(KeyCode.RightArrow))
	                {
                        movePos -= Vector3.right;
                    }
				}
            }
		}

        if ((Mathf.Abs(movePos.x) > 0.1f || Mathf.Abs(movePos.y) > 0.1f))
        {
            // Outside strategic mode movePos is kept but never applied.
            if (Level_Manager.Instance().isStrategicMode)
            {
                // An active follow target or resurrection drag cancels the pan outright.
                if (CameraFollow.Instance().target != null || ResurrectionMode.Instance().drag)
                {
                    movePos = Vector3.zero;
                }
                else if (!keyPressed)
                {
                    // The stored screen point is projected again because the camera has already
                    // moved, so the gap shrinks each frame and the pan eases out. An axis the drag
                    // code zeroed for a locked level stays zero.
                    Vector3 dragGap = dragOrigin - this.camera.ScreenToWorldPoint(myCurrPos);
                    movePos = new Vector3(movePos.x == 0 ? 0 : dragGap.x, movePos.y == 0 ? 0 : dragGap.y, dragGap.z);
                    Vector3.Normalize(movePos);
                    myTransform.position = myTransform.position + movePos*mySpeed;
                }
                else
                {
                    // With Up held, movePos.y is 3 and the camera steps 9 units per frame.
                    myTransform.position = myTransform.position + movePos * myKeyboardSpeed;
                }
            }
        }
	}

	/// <summary>
	/// Touch version of DragMouse: Began records the origin and detaches a follow on the
	/// ResurrectionMode object, Moved updates movePos or steers the zombie, and Ended or Canceled
	/// stops the drag and refreezes the zombie.
	/// </summary>
	void DragCam()
	{
		if (Input.touchCount == 1 && Input.touchCount!=2) 
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began) 
			{
				isDragOn=true;
				dragOrigin = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0.0f);
				dragOrigin.x  = Input.GetTouch(0).position.x;
				dragOrigin.y  = Input.GetTouch(0).position.y;
				dragOrigin.z = 0;
				// Converted once at touch start, so later frames measure against a fixed world
				// point.
				dragOrigin = 	this.camera.ScreenToWorldPoint(dragOrigin);
				notResurNotDrag=false;
				if (CameraFollow.Instance().target == ResurrectionMode.Instance().transform) 
				{
					CameraFollow.Instance().target = null;
				}
				if(Input.GetTouch(0).phase!= TouchPhase.Moved)
				{
					movePos=Vector3.zero;
				}
			}
			
			if (Input.GetTouch(0).phase == TouchPhase.Moved && isDragOn) 
			{
				if (notResurNotDrag) 
				{
					return;
				}

				currentPos.x = Input.GetTouch(0).position.x;
				currentPos.y = Input.GetTouch(0).position.y;
				currentPos.z = 0;
				myCurrPos = currentPos;
				currentPos = this.camera.ScreenToWorldPoint(currentPos);
                // Origin minus current moves the camera against the finger: origin x 50 and finger
                // now at world x 60 give movePos.x of -10.
                movePos = dragOrigin - currentPos;

				///added for drag
				if (ResurrectionMode.Instance().zombieToRes != null && ResurrectionMode.Instance().drag) 
				{
					// The zombie is steered toward the pointer's world point at depth -16.
					currentPos.z = -16;
					dragOrigin.z = 0;
					// The ray starts 3 units above the zombie and unfreezes it when nothing lies
					// on the way to the pointer or the first hit is a trigger.
					temporaryVector = ResurrectionMode.Instance().zombieToRes.transform.position;
					temporaryVector.y +=3;
					if (ResurrectionMode.Instance().zombieToRes.rigidbody.constraints == RigidbodyConstraints.FreezeAll) 
					{
						if (Physics.Raycast(temporaryVector,currentPos - temporaryVector, out hit,
						                    (Vector3.Distance(currentPos,temporaryVector))))
						{
							if (hit.collider.isTrigger) 
							{
								ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
							}
						}
						else
						{
							ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
						}
					}
					// Past 100 units from LastDeadPosition the zombie is frozen again, which
					// bounds how far it can be dragged.
					if (Vector3.Distance(currentPos,ResurrectionMode.Instance().LastDeadPosition)>100) 
					{
						ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					}
					Debug.DrawRay(temporaryVector, currentPos-temporaryVector);
					// Velocity is 20 times the offset, so a 2-unit gap gives 40 units per second
					// and the zombie slows as it closes in.
					ResurrectionMode.Instance().zombieToRes.rigidbody.velocity = (currentPos-ResurrectionMode.Instance().zombieToRes.transform.position)*20;
				}
                else
                {
                    // A locked axis is zeroed here, and Update's tail keeps it zero.
                    if (Level_Manager.Instance().LockStrategicX)
                    {
                        movePos.x = 0;
                    }
                    if (Level_Manager.Instance().LockStrategicY)
                    {
                        movePos.y = 0;
                    }
                }
			}
		    // Ending the touch refreezes the zombie so it stays where it was dropped.
		    if ((Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled) ) 
			{
				isDragOn=false;
				if (ResurrectionMode.Instance().zombieToRes != null) 
				{
					ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
			}
		}
		else
		{
			// With no touch or several touches, dragging stops and the zombie is frozen.
			if (ResurrectionMode.Instance().zombieToRes != null) 
			{
				ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
			isDragOn=false;
		}
	}
	
	/// <summary>
	/// Mouse version of DragCam: a press counts only when Input.simulateMouseWithTouches is true,
	/// and axis locks apply only when the main camera's orthographicSize is at least 100.
	/// </summary>
	void DragMouse() 
	{
		if (Input.GetMouseButtonDown(0) && Input.simulateMouseWithTouches)
		{
			dragOrigin.x  = Input.mousePosition.x;
			dragOrigin.y  = Input.mousePosition.y;
			dragOrigin.z = 0;
			dragOrigin = 	this.camera.ScreenToWorldPoint(dragOrigin);
			notResurNotDrag=false;

			if (CameraFollow.Instance().target == ResurrectionMode.Instance().transform) 
			{
				CameraFollow.Instance().target = null;
			}
			mouseDragOn=true;
		}

		if (Input.GetMouseButton(0) && mouseDragOn) 
		{
			if (notResurNotDrag) 
			{
				return;
			}
            currentPos.x = Input.mousePosition.x;
            currentPos.y = Input.mousePosition.y;
			currentPos.z = 0;
			myCurrPos= currentPos;
			currentPos =camera.ScreenToWorldPoint(currentPos);
            movePos = dragOrigin - currentPos;

			///added for drag
			if (ResurrectionMode.Instance().zombieToRes != null && ResurrectionMode.Instance().drag) 
			{
				currentPos.z = -16;
				dragOrigin.z = 0;
				temporaryVector = ResurrectionMode.Instance().zombieToRes.transform.position;
				temporaryVector.y +=3;
				if (ResurrectionMode.Instance().zombieToRes.rigidbody.constraints == RigidbodyConstraints.FreezeAll) 
				{
					if (Physics.Raycast(temporaryVector,currentPos - temporaryVector, out hit,
					                    (Vector3.Distance(currentPos,temporaryVector))))
					{
						if (hit.collider.isTrigger) 
						{
							ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
						}
					}
					else
					{
						ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
					}
				}
				if (Vector3.Distance(currentPos,ResurrectionMode.Instance().LastDeadPosition)>100) 
				{
					ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
				Debug.DrawRay(temporaryVector, currentPos-temporaryVector);
				ResurrectionMode.Instance().zombieToRes.rigidbody.velocity = (currentPos-ResurrectionMode.Instance().zombieToRes.transform.position)*20;
			}
            else
            {
                if (Level_Manager.Instance().LockStrategicX && Camera.main.orthographicSize >= 100)
                {
                    movePos.x = 0;
                }
                if (Level_Manager.Instance().LockStrategicY && Camera.main.orthographicSize >= 100)
                {
                    movePos.y = 0;
                }
            }
		}

		// Release clears only mouseDragOn; movePos is left as it is, so the eased pan in Update
		// finishes after the button is up.
		if (Input.GetMouseButtonUp(0) && mouseDragOn)
		{
			mouseDragOn = false;
		}
	}
}
