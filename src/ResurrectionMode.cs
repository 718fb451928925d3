using UnityEngine;

/// <summary>
/// Sits on the resurrection circle (Level_Manager's ResurrCircle, made when a level has none). It
/// records the last zombie that died or was removed, so that body can be dragged back into play:
/// where it lay, its facing, name and state, and the dead marker shown over it. While drag is set,
/// DragCamera pulls zombieToRes toward the pointer, within 100 units of LastDeadPosition.
/// </summary>
public class ResurrectionMode : MonoBehaviour
{
	[HideInInspector]
	public Vector3 LastDeadPosition;
	[HideInInspector]
	public bool LastDeadMoveRight;
	[HideInInspector]
	public string LastDeadName;
	[HideInInspector]
	public ZombieObject.st LastDeadZombieState;
	[HideInInspector]
	public bool isFirstBlood;
	[HideInInspector]
	public bool isLastDeadWasRemove;
	[HideInInspector]
	public ZombieObject whoIsDead;
	[HideInInspector]
	public bool zombieDelayedDeath;
	[HideInInspector]
	public RestrictionBeam zombieDelayedRA;
	[HideInInspector]
	public bool drag;
	[HideInInspector]
	public ZombieObject zombieToRes;

	public GameObject deadMarker;

	static ResurrectionMode instance;
	/// <summary>
	/// Returns the cached instance, or else searches the scene; null when the level has none yet.
	/// </summary>
	static public ResurrectionMode Instance()
	{
		if (instance != null) return instance;

		instance = FindObjectOfType(typeof(ResurrectionMode)) as ResurrectionMode;
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Moves the circle from where it is parked to the last body, keeping its own depth.
	/// </summary>
	public void ShowIcon()
	{
		transform.position = new Vector3(LastDeadPosition.x, LastDeadPosition.y, transform.position.z);
	}
}
