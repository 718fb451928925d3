using UnityEngine;

/// <summary>
/// Attaching this script to a camera lets you specify a rectangle on the screen,
/// bounded by two anchor transforms.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Optional source camera used to determine the normalized viewport coordinates.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left anchor transform determining where to place the viewport.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right anchor transform determining where to place the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Full size of the viewport in orthographic mode.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when no source camera is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen space starts at the bottom-left, so the bottom-right anchor gives y. On a
			// 1000x500 screen with v0=(100,400) and v1=(600,100), the rect is (0.1, 0.2, 0.5,
			// 0.6).
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height, (v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);
			// Scales with the viewport's height fraction. With fullSize 1 and height 0.6, the size
			// is 0.6.
			float size = fullSize * rect.height;
			
			// Assigns only on change, since this runs every frame and in the editor.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
