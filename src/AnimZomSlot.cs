using UnityEngine;

/// <summary>
/// Sits on the HUD panel that shows the zombies left on the level in the planning view.
/// </summary>
public class AnimZomSlot : MonoBehaviour
{
}
