/*
 * Loads the scene at build index 1 as soon as Start runs.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {
    void Start()
    {
        
        Application.LoadLevel(1);
    }
}
