/*
 * Shrinks the object's x and y scale once at start by fixed divisors chosen from the screen's
 * width-to-height ratio. Ratios below 1, or 1.7 and above, keep the original scale.
 */
using UnityEngine;

public class MovieTextureResize : MonoBehaviour
{
private float ratio;
	private float scaleX;
	private float scaleY;
	private float scaleZ;

	private void Start()
	{
		ratio = (float)Screen.width/Screen.height;
		scaleX = transform.localScale.x;
		scaleY = transform.localScale.y;
		scaleZ = transform.localScale.z;

		// For example, 1024x768 gives a ratio of about 1.333, which falls in the second band, so x
		// is divided by 1.34105 and y by 1.33458. 1920x1080 gives about 1.778 and changes nothing.
		if (ratio >= 1f && ratio < 1.26f)
		{
			transform.localScale = new Vector3(scaleX/1.43146f, scaleY/1.41386f, scaleZ);
		}
		else if (ratio >= 1.26f && ratio < 1.50f)
		{
			transform.localScale = new Vector3(scaleX/1.34105f, scaleY/1.33458f, scaleZ);
		}
		else if (ratio >= 1.50f && ratio < 1.7f)
		{
			transform.localScale = new Vector3(scaleX/1.11754f, scaleY/1.11562f, scaleZ);
		}
	}
}
