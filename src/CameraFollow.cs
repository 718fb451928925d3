/*
 * Keeps the camera following a target each LateUpdate, with its position clamped so the visible
 * area stays inside boundary transforms. It first pins the camera's z to the value read in Start.
 * It then measures half the view's world width and height. In strategic mode it eases toward the
 * target inside the strategic bounds and drops a Zombie-tagged target once it is reached.
 * Otherwise it eases toward the target plus a lead offset, inside the normal bounds or a region's
 * depth point. Finally it reads the target's ZombieObject region and type into fields that steer
 * the next frame.
 */
using UnityEngine;

//attach this to camera
public class CameraFollow : MonoBehaviour {
	public bool isBottomRight = true;
	public bool isBottomLeft = true;
	
	public Transform target;
	public Transform lastTarget;
	
	public Transform bottomRight;
	public Transform bottomLeft;
	
	public Transform bottomStrategicRight;
	public Transform bottomStrategicLeft;
	
	public float smoothTime;
	public float smoothTimeY;
	public bool centerOnObject = false;

	private Transform myTransform;
	public Vector3 velocity = Vector3.zero;

	private float newPositionX;
	private float newPositionY;
	
	public float positionOffset = 0;

	private Vector2 changeCameraPos;
	
	private Vector2 lowerThirdView;
	private Vector2 upperThirdView;
	private Vector2 centerView;
	
	private Vector3 rightUpCenter;
	private Vector3 leftDownCenter;
	private Vector3 everyCenter;
	
	public bool isYBlocked = false;
	private bool cameraFollowPlayer = true;
	
	private Vector2 leftScreenView;
	private Vector2 rightScreenView;

	
	public float halfScreenW;
	public float halfScreenH;
	
	/// <summary>
	/// Taken from the target's ZombieObject each follow-mode frame; it is null when the target has
	/// no such component.
	/// </summary>
	ZombieObject targetZombie;
	
	/// <summary>
	/// Only one of the two region flags is set at a time, so a single cameraRegionedValue serves
	/// either axis.
	/// </summary>
	private bool isCameraRegionedX;
	private bool isCameraRegionedY;
	
	/// <summary>
	/// The region centroid's y when the region is vertical, otherwise its x; it is the point the
	/// regioned axis eases toward.
	/// </summary>
	private float cameraRegionedValue;

	private Vector3 cameraRegionedDepthPoint;
	
	
	private bool isCameraRegionLeftDownOriented;
	private bool followRegionedCamera;
	
	private bool ignoreDepthPoint;
	
	public bool isXBlocked = true;
	
	public float distY;
	
	public bool X_follow = true;
	public bool Y_follow = true;
	public bool isCustomZoom = false;
	public bool isSelectedObject;
	public DragCamera dragCamera;
	public SelectObject selectObject;
	public CameraZoom cameraZoom;
	public CheckBoundaries checkBoundaries;

	public CameraFade cameraFade;
	
	protected Vector3 temporaryVector;
	
	
	private static CameraFollow instance;
	
	private float startCamera;
	
	/// <summary>
	/// Returns the cached instance, or searches the scene once; Awake also stores itself here, so
	/// later calls skip the search.
	/// </summary>
	public static CameraFollow Instance(){
		if(instance != null) return instance ;
		instance = FindObjectOfType(typeof(CameraFollow)) as CameraFollow;	
		return instance;
	}
	
	void Awake(){
		
		// Missing strategic bounds fall back to the normal bounds, so the strategic clamp and
		// distY still get valid transforms.
		if(bottomStrategicRight == null){
			bottomStrategicRight = bottomRight;	
		}
		
		if(bottomStrategicLeft == null){
			bottomStrategicLeft = bottomLeft;	
		}
		
		dragCamera = GetComponent<DragCamera>();
		selectObject = GetComponent<SelectObject>();
		cameraZoom = GetComponent<CameraZoom>();
		checkBoundaries = GetComponent<CheckBoundaries>();
		cameraFade = GetComponent<CameraFade>();
		// Awake expects a CheckBoundaries on the same object; it stays disabled until Start turns
		// it on.
		checkBoundaries.enabled = false;
		
		smoothTime = 0.1f;
		distY = bottomStrategicRight.localPosition.y - bottomStrategicLeft.localPosition.y;
		
		
		// Viewport points at the upper third, lower third and centre, later turned into world
		// heights for the vertical follow thresholds.
		setTemporaryVector(0.5f, 0.66f, 0);
		rightUpCenter = temporaryVector;
		
		setTemporaryVector(0.5f, 0.33f, 0);
		leftDownCenter = temporaryVector;
		
		setTemporaryVector(0.5f, 0.5f, 0);
		everyCenter = temporaryVector;
		
		instance = this;
		myTransform = transform;
	}
	
	// Use this for initialization
	void Start () {
		// The z taken from Camera.main here is what LateUpdate forces this object's z back to on
		// every frame.
		startCamera = Camera.main.transform.localPosition.z;	
			
		checkBoundaries.enabled = true;
	}
	
	
	// Update is called once per frame
	void LateUpdate () {
		if(myTransform.position.z != startCamera){
			setTemporaryVector(myTransform.position.x, myTransform.position.y, startCamera);
			myTransform.position = temporaryVector;
		}
		
		if(target != null){
			
			// The viewport corners (0,0) and (1,1) in world space give the view size. With corners
			// at x -8 and 8, halfScreenW is 8, so bounds 0..50 keep the camera centre within
			// 8..42.
			leftScreenView = camera.ViewportToWorldPoint(Vector3.zero);
			setTemporaryVector(1, 1, 0);
			rightScreenView = camera.ViewportToWorldPoint(temporaryVector);
			
			halfScreenH = Mathf.Abs( (leftScreenView.y - rightScreenView.y) / 2);
			halfScreenW = Mathf.Abs( (leftScreenView.x - rightScreenView.x) / 2);	

			
			if(Level_Manager.Instance().isStrategicMode){//in Strategic mode
				if(X_follow){
					// Strategic mode uses a fixed 0.3 s smooth time on both axes, ignoring
					// smoothTime and smoothTimeY.
					newPositionX = Mathf.SmoothDamp(myTransform.position.x, target.position.x, ref velocity.x, 0.3f);
				}
				if(Y_follow){
					newPositionY = Mathf.SmoothDamp(myTransform.position.y, target.position.y, ref velocity.y, 0.3f);
				}
				
				float X = Mathf.Clamp(newPositionX, bottomStrategicLeft.position.x + halfScreenW, bottomStrategicRight.position.x - halfScreenW);
				float Y = Mathf.Clamp(newPositionY, bottomStrategicLeft.position.y +  halfScreenH,  bottomStrategicRight.position.y - halfScreenH);
				
					
				setTemporaryVector(X, Y, myTransform.position.z);
				myTransform.position = temporaryVector;

				// Zombie targets are remembered in lastTarget and released when the camera is
				// within 0.3 on both axes, or within 1.5 on one axis while the bound test on the
				// other passes; with no target, the else branch below zeroes positionOffset.
				if(target.CompareTag("Zombie")){
					lastTarget = target;
					
					if(Mathf.Abs( myTransform.position.x - target.transform.position.x) < 0.3f
						&& Mathf.Abs( myTransform.position.y - target.transform.position.y) < 0.3f){
						target = null;
					}else if( Mathf.Abs( myTransform.position.x - target.transform.position.x) < 1.5f
							 && (bottomStrategicLeft.position.y  + halfScreenH <= myTransform.position.y
						     || bottomStrategicRight.position.y  - halfScreenH >= myTransform.position.y)){
						target = null;
					}else if( Mathf.Abs( myTransform.position.y - target.transform.position.y) < 1.5f 
							 && (bottomStrategicLeft.position.x  + halfScreenW <= myTransform.position.x
						     || bottomStrategicRight.position.x  - halfScreenW >= myTransform.position.x)){
						target = null;
					}
				}
			}
			

			if(cameraFollowPlayer && !Level_Manager.Instance().isStrategicMode){
				// The target in viewport units, where 0..1 spans the screen; only its y is used,
				// for the runner's middle-band check.
				changeCameraPos =  camera.WorldToViewportPoint(target.position);
				
				lowerThirdView = camera.ViewportToWorldPoint(leftDownCenter);
				upperThirdView = camera.ViewportToWorldPoint(rightUpCenter);
				centerView = camera.ViewportToWorldPoint(everyCenter);
			
					
				if(X_follow){
					// In a region with followCameraInRegion off, x eases toward the region
					// centroid over 0.3 s instead of toward the target.
					if(isCameraRegionedX && !followRegionedCamera){
						newPositionX = Mathf.SmoothDamp(myTransform.position.x, cameraRegionedValue, ref velocity.x, 0.3f);
					}else{

						// positionOffset puts the camera ahead of the target: a runner moving
						// right sets 30, so a target at x 100 aims the camera at 130 before
						// clamping.
						newPositionX = Mathf.SmoothDamp(myTransform.position.x, target.position.x + positionOffset, ref velocity.x, smoothTime);
					}
				}
				
				
				
				if(Y_follow){
					
					if(isCameraRegionedY && !followRegionedCamera){
						newPositionY = Mathf.SmoothDamp(myTransform.position.y, cameraRegionedValue, ref velocity.y, 0.3f);						
					}else{

						// smoothTimeY was set by the previous frame's zombie checks: 0.3 by
						// default, 0.1 for ZombieGas.
						newPositionY = Mathf.SmoothDamp(myTransform.position.y, target.position.y, ref velocity.y, smoothTimeY);
					}
				}
				
				
				
				// For an x-regioned target the depth point's y replaces one vertical bound.
				// Left-down oriented makes it the floor, so with depth y 10 and halfScreenH 5 the
				// camera y stays at 15 or above; otherwise it is the ceiling.
				if(isCameraRegionedX && !ignoreDepthPoint){
					
					if(isCameraRegionLeftDownOriented){
					
						float X = Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW);
						
						
						float Y = Mathf.Clamp(newPositionY, cameraRegionedDepthPoint.y +  halfScreenH,  bottomRight.position.y - halfScreenH);
						
						setTemporaryVector(X, Y, myTransform.position.z);
					
						myTransform.position = temporaryVector;
					}else{
						float X = Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW);
						
						
						float Y = Mathf.Clamp(newPositionY, bottomLeft.position.y +  halfScreenH,  cameraRegionedDepthPoint.y - halfScreenH);
						
						setTemporaryVector(X, Y, myTransform.position.z);
					
						myTransform.position = temporaryVector;
					}
				}else if(isCameraRegionedY && !ignoreDepthPoint){
					
					// For a y-regioned target the depth point's x replaces the left bound when
					// left-down oriented, otherwise the right bound.
					if(isCameraRegionLeftDownOriented){
					
						float X = Mathf.Clamp(newPositionX, cameraRegionedDepthPoint.x + halfScreenW, bottomRight.position.x - halfScreenW);
						
						float Y = Mathf.Clamp(newPositionY, bottomLeft.position.y +  halfScreenH,  bottomRight.position.y - halfScreenH);
						
						setTemporaryVector(X, Y, myTransform.position.z);
					
						myTransform.position = temporaryVector;
					}else{
						float X = Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, cameraRegionedDepthPoint.x - halfScreenW);
						
						float Y = Mathf.Clamp(newPositionY, bottomLeft.position.y +  halfScreenH,  bottomRight.position.y - halfScreenH);
						
						setTemporaryVector(X, Y, myTransform.position.z);
					
						myTransform.position = temporaryVector;
					}
				}else{
					// Unregioned case, or a region with ignoreDepthPoint set: plain clamp to the
					// bottomLeft/bottomRight box.
					float X = Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW);
					
					float Y = Mathf.Clamp(newPositionY, bottomLeft.position.y +  halfScreenH,  bottomRight.position.y - halfScreenH);
					setTemporaryVector(X, Y, myTransform.position.z);
					myTransform.position = temporaryVector;
				}
					
				// Reset each frame so only ZombieGas keeps the faster 0.1 value.
				smoothTimeY = 0.3f;
				// The assignment doubles as the test, since a Unity component reference is true
				// only when it exists; targets without ZombieObject leave the region state and
				// offset as they were.
				if(targetZombie = target.gameObject.GetComponent<ZombieObject>()){
					
					if(targetZombie.isCameraRegioned){
						
						if(targetZombie.zombieCameraRegion.isVertical){
							isCameraRegionedX = false;
							isCameraRegionedY = true;
							cameraRegionedValue = targetZombie.zombieCameraRegion.centroid.y;
						}else{
							isCameraRegionedX = true;
							isCameraRegionedY = false;
							cameraRegionedValue = targetZombie.zombieCameraRegion.centroid.x;	
						}
						cameraRegionedDepthPoint = targetZombie.zombieCameraRegion.depthPoint;
						ignoreDepthPoint = targetZombie.zombieCameraRegion.ignoreDepthPoint;
						isCameraRegionLeftDownOriented = targetZombie.zombieCameraRegion.isLeftDownOriented;
						followRegionedCamera = targetZombie.zombieCameraRegion.followCameraInRegion;
					}else{
						isCameraRegionedX = false;
						isCameraRegionedY = false;
					}
					
					
					// Y_follow is turned back on once the target leaves the middle third, or the
					// centre line for ZombieGas; leaving through the top also clears isYBlocked.
					if(target.transform.position.y < lowerThirdView.y 
						|| (target.transform.position.y < centerView.y && targetZombie.zombieName == "ZombieGas")){
						Y_follow = true;	
					}
					
					if(target.transform.position.y > upperThirdView.y 
						|| (target.transform.position.y > centerView.y && targetZombie.zombieName == "ZombieGas")){
						Y_follow = true;
						isYBlocked = false;	
					}
					
					
					// A ZombieRunner inside the vertical 0.4–0.6 band of the screen freezes
					// vertical following until it leaves the middle third.
					if(changeCameraPos.y >= 0.4f && changeCameraPos.y <= 0.6f && targetZombie.zombieName == "ZombieRunner"){
						Y_follow = false;	
					}
					
					// Lead offsets are ±20 for ZombieGas and ±30 for ZombieRunner by moveRight;
					// other zombie types keep whatever offset was last set.
					if(targetZombie.zombieName == "ZombieGas"){
						smoothTimeY = 0.1f;
						if(targetZombie.moveRight){
							positionOffset = 20;	
						}else{
							positionOffset = -20;	
						}
					}
					if(targetZombie.zombieName == "ZombieRunner"){
						if(targetZombie.moveRight){
							positionOffset = 30;	
						}else{
							positionOffset = -30;	
						}
					}
				}
			}
			
		}else{
			positionOffset = 0;	
		}
		
	}
	
	/// <summary>
	/// Writes the shared temporaryVector field; each caller reads it right after, before the next
	/// call overwrites it.
	/// </summary>
	public void setTemporaryVector(float x, float y, float z){
		temporaryVector.x = x ;
		temporaryVector.y = y ;
		temporaryVector.z = z ;
	}
	
	/// <summary>
	/// Same shared field, set to baseV shifted by the given amounts.
	/// </summary>
	public void setTemporaryVector(Vector3 baseV, float x, float y, float z){
		temporaryVector = baseV;
		temporaryVector.x += x ;
		temporaryVector.y += y ;
		temporaryVector.z += z ;
	}
}
