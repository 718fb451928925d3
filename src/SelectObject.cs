using UnityEngine;

/// <summary>
/// On the level camera: while on, a left click picks what lies under the pointer. A zombie in play
/// takes the control and the camera; the spawn point, in the planning view, opens the zombie choice
/// panel (as SelectSpawnPointManual, which the Enter key and the pad's Jump button call). The HUD
/// switches it off while panels and menus are up.
/// </summary>
public class SelectObject : MonoBehaviour
{
	public bool isOn;

	private RaycastHit hit;

	public void ON()
	{
		isOn = true;
	}

	public void OFF()
	{
		isOn = false;
	}

	void Update()
	{
		if (!isOn || !Input.GetMouseButtonDown(0))
			return;

		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		if (!Physics.Raycast(ray, out hit, 1000.0f))
			return;

		ZombieObject zo = hit.collider.GetComponent<ZombieObject>();
		if (zo != null)
			SelectZombie(zo);
		else if (hit.collider.GetComponent<ZombieSpawner>() != null)
			SelectSpawnPointManual();
	}

	/// <summary>
	/// Works only in the planning view with the choice panel closed; the spawn point gets selected
	/// and the panel opens at it.
	/// </summary>
	public void SelectSpawnPointManual()
	{
		if (!isOn || !Level_Manager.Instance().isStrategicMode || InGameHUD.Instance().isZombiePanelOpen)
			return;

		CameraFollow.Instance().isSelectedObject = true;
		CameraFollow.Instance().dragCamera.isSpawnerSelected = true;
		InGameHUD.Instance().StartCoroutine(InGameHUD.Instance().AnotherSpawnPoint());
	}

	/// <summary>
	/// Dead, neutral and not yet spawned zombies cannot be picked.
	/// </summary>
	void SelectZombie(ZombieObject zo)
	{
		if (zo.IS_CRASHED_ALL() || zo.isZombieNeutral || !Level_Manager.Instance().ListOfActiveZombies.Contains(zo))
			return;

		CameraFollow.Instance().target = zo.transform;
		Level_Manager.Instance().freeInputFor(zo);

		Sound_Manager sm = Level_Manager.Instance().soundStruc;
		switch (zo.zombieName)
		{
			case "ZombieRunner": Level_Manager.Instance().PlayOneClip(sm.soundZombieSelectRunner); break;
			case "ZombieCrawler": Level_Manager.Instance().PlayOneClip(sm.soundZombieSelectCrawler); break;
			case "ZombieGas": Level_Manager.Instance().PlayOneClip(sm.soundZombieSelectGas); break;
			case "ZombieSleepwalker": Level_Manager.Instance().PlayOneClip(sm.soundZombieSelectSleepwalker); break;
		}
	}
}
