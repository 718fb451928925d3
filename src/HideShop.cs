/*
 * Deactivates its game object in Awake, so it stays hidden until something enables it.
 */
using UnityEngine;

public class HideShop : MonoBehaviour
{
    private void Awake()
    {
        gameObject.SetActive(false);
    }
}
