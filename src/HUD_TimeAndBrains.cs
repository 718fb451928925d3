using UnityEngine;

/// <summary>
/// The level clock ("m:ss") and the brains taken out of the level's total ("2 / 5").
/// </summary>
public class HUD_TimeAndBrains : MonoBehaviour
{
	public UILabel timeLabel;
	public UILabel brainsLabel;

	void Start()
	{
		UpdateBrainPoints();
	}

	void Update()
	{
		TimerCS timer = Level_Manager.Instance().timerInGame;
		timeLabel.text = (int)timer.Min + ":" + ((int)timer.Sec).ToString("00");
	}

	public void UpdateBrainPoints()
	{
		Level_Manager lm = Level_Manager.Instance();
		brainsLabel.text = (lm.brainsOnLevelStart - lm.brainsOnLevel) + " / " + lm.brainsOnLevelStart;
	}
}
