using UnityEngine;

/// <summary>
/// The preview of the chosen level on the level-select screen: its number ("1-3"), picture, best
/// score and best time.
/// </summary>
public class LevelPreview : MonoBehaviour
{
	public UILabel levelLabel;
	public UILabel scoreLabel;
	public UILabel timeLabel;
	public UISprite picture;

	/// <summary>
	/// level is a scene name such as "Level_0103" or "Level_0103dm"; the picture is named after the
	/// level without the dark-mode suffix. An empty best time shows "--:--".
	/// </summary>
	public void SetLevelPrevData(string level, int score, string bestTime)
	{
		levelLabel.text = int.Parse(level.Substring(6, 2)) + "-" + int.Parse(level.Substring(8, 2));
		picture.spriteName = level.Substring(0, 10);
		scoreLabel.text = score.ToString();
		timeLabel.text = bestTime == string.Empty ? "--:--" : bestTime;
	}
}
