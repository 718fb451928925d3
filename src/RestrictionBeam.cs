using UnityEngine;

/// <summary>
/// A beam that marks a zombie for delayed death; the zombie keeps it in delayedRA and hands it to
/// ResurrectionMode when it is removed.
/// </summary>
public class RestrictionBeam : MonoBehaviour
{
}
