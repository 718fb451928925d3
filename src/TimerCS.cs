using UnityEngine;

/// <summary>
/// The level clock. It counts game time while pauseTimer is false: Min and Sec hold the whole
/// minutes and seconds (Sec runs 0..59), and timer holds the part of the current second (0..1).
/// It starts stopped; the first spawn of the level starts it.
/// </summary>
public class TimerCS : MonoBehaviour
{
	public bool pauseTimer = true;
	public float Min;
	public float Sec;
	public float timer;

	void Update()
	{
		if (pauseTimer)
			return;

		timer += Time.deltaTime;
		// A long frame can carry more than one second.
		while (timer >= 1f)
		{
			timer -= 1f;
			Sec++;
			if (Sec >= 60f)
			{
				Sec = 0f;
				Min++;
			}
		}
	}
}
