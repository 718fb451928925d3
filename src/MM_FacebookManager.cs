using UnityEngine;

/// <summary>
/// Placeholder for the menu's social sign-in; the menu keeps a reference but calls nothing on it.
/// </summary>
public class MM_FacebookManager : MonoBehaviour
{
}
