using UnityEngine;

public class DetectPlatformTut : MonoBehaviour {
	public GameObject disablePcTut;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
