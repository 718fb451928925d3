using UnityEngine;

public class PCDefSettingsOnStart : MonoBehaviour 
{

	// Use this for initialization
	void Awake () {
	}
}
