/*
 * Singleton access for ShopItems: Awake stores the instance, and Instance searches the scene only
 * when none is stored yet.
 */
using UnityEngine;

public class ShopItems : MonoBehaviour 
{
    static ShopItems instance;

    public static ShopItems Instance()
    {
        if (instance != null)
        {
            return instance;
        }
        else
        {
            instance= FindObjectOfType(typeof(ShopItems)) as ShopItems;
            return instance;
        }
    }

    void Awake()
    {
        instance= this;
    }
}
