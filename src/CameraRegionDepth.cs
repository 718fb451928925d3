/*
 * Empty marker; CameraRegion reads its position as the depth point.
 */
using UnityEngine;

public class CameraRegionDepth : MonoBehaviour {
}
