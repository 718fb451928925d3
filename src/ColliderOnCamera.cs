using UnityEngine;

public class ColliderOnCamera : MonoBehaviour {
	
	public Camera kamera;
	private Transform myTransform;
	public bool isDown;
	/// <summary>
	/// Viewport point at horizontal centre, 5% above the bottom edge, one unit in front of the
	/// camera.
	/// </summary>
	Vector3 v3Pos = new Vector3(0.5f,0.05f,1);
	Vector3 v3PosY = new Vector3(0.5f,1f,1);
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(isDown){
			myTransform.position = kamera.ViewportToWorldPoint(v3Pos);
		}else{
			myTransform.position = kamera.ViewportToWorldPoint(v3PosY);
		}
	}
}
