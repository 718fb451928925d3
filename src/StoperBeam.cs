using UnityEngine;

/// <summary>
/// A beam that freezes the zombie standing in it (ZombieObject.stopBeam); freezOnZombie is the
/// freeze effect shown on that zombie, hidden when the zombie is removed.
/// </summary>
public class StoperBeam : MonoBehaviour
{
	public Transform freezOnZombie;
}
