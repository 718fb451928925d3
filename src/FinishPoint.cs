using UnityEngine;

/// <summary>
/// The level exit (a trigger box). The first zombie that reaches it leaves the level: the clock
/// stops, Level_Manager scores the run and the win panel comes up. Its markers are the animFade
/// children, flashed at level start and hidden while the zombie choice panel is open.
/// </summary>
public class FinishPoint : MonoBehaviour
{
	private animFade[] markers;

	void Awake()
	{
		Level_Manager.Instance().finishPoint = this;
		markers = GetComponentsInChildren<animFade>(true);
	}

	void Start()
	{
		foreach (animFade af in markers)
			af.blinkBlinkBaby();
	}

	public void ShowMarker()
	{
		foreach (animFade af in markers)
			af.fade = false;
	}

	public void HideMarker()
	{
		foreach (animFade af in markers)
			af.fade = true;
	}

	void OnTriggerEnter(Collider other)
	{
		ZombieObject zo = other.GetComponent<ZombieObject>();
		// Dead bodies pushed in do not count, and the level completes only once.
		if (zo == null || zo.IS_CRASHED_ALL() || InGameHUD.Instance().isLevelComplete)
			return;

		zo.ZombieOnFinishPoint();
		// The end panel shows this zombie's finishing pose.
		InGameHUD.Instance().lastZombieName = zo.zombieName;
		// The clock stops first, so the time kept by SetCurrentTime and the hundredths read by
		// LevelComplete belong to the same moment.
		Level_Manager.Instance().timerInGame.pauseTimer = true;
		Level_Manager.Instance().SetCurrentTime();
		Level_Manager.Instance().LevelComplete();

		InGameHUD.Instance().InGameButtonsActive(false);
		CameraFollow.Instance().selectObject.OFF();
		InGameHUD.Instance().LevelCompletePanelAnim();
	}

	void OnCollisionEnter(Collision collision)
	{
		OnTriggerEnter(collision.collider);
	}
}
