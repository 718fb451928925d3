using UnityEngine;

/// <summary>
/// A bullet fired by a level machine; Level_Manager keeps them in its BulletPool.
/// </summary>
public class Bullet : MonoBehaviour
{
}
