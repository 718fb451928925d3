// Stand-in for the CameraFade screen-fade script: keeps the overlay colour and moves its alpha over the fade time in Update; draws nothing.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	static CameraFade mInstance;
	public Color m_CurrentScreenOverlayColor = new Color(0f, 0f, 0f, 0f);
	public Color m_TargetScreenOverlayColor = new Color(0f, 0f, 0f, 0f);
	/// Alpha change per second of the running fade.
	public float m_FadeSpeed;

	/// The scene's CameraFade, or a new one on an object "CameraFade".
	static CameraFade instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(CameraFade)) as CameraFade;
				if (mInstance == null) mInstance = new GameObject("CameraFade").AddComponent<CameraFade>();
			}
			return mInstance;
		}
	}

	void Awake() { if (mInstance == null) mInstance = this; }

	/// Fade in: from the colour to clear; fade out: from clear to the colour; over fadeDuration seconds.
	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration)
	{
		CameraFade f = instance;
		Color c = newScreenOverlayColor, clear = new Color(c.r, c.g, c.b, 0f);
		if (fadeDuration <= 0f) { f.m_CurrentScreenOverlayColor = f.m_TargetScreenOverlayColor = c; return; }
		f.m_CurrentScreenOverlayColor = isFadeIn ? c : clear;
		f.m_TargetScreenOverlayColor = isFadeIn ? clear : c;
		f.m_FadeSpeed = c.a / fadeDuration;
	}

	void Update()
	{
		float a = m_CurrentScreenOverlayColor.a, target = m_TargetScreenOverlayColor.a, step = m_FadeSpeed * Time.deltaTime;
		m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
		m_CurrentScreenOverlayColor.a = System.Math.Abs(target - a) <= step ? target : a + System.Math.Sign(target - a) * step;
	}
}
