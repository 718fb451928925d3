using UnityEngine;

public class Parallaxa: MonoBehaviour {
	
    // Parallaxa tla
    public float mainCam; // pozycja kamery na osi x

	public Transform layer1;	//Nowa Warstwa 1 parallaxa tła
	public Transform layer2;	//Nowa Warstwa 2 parallaxa tła
	public float scrollSpeedLayer_1;	//Warstwa 1
	public float scrollSpeedLayer_2;	//Warstwa 2
	private float posToChangeR;
	public Transform newLayer_1;
	public Transform newLayer_2;

	public GameObject strategicBackground;

	// Use this for initialization
	void Start () {
        	
	}
	
	// Update is called once per frame
	void Update ()
	{
		mainCam = Camera.main.transform.position.x;
		// Layer x is camera x times its speed, minus 2500; a camera at 1000 with speed 0.5 gives
		// -2000. Speed 1 keeps pace with the camera.
		layer1.position = new Vector3((mainCam * scrollSpeedLayer_1)- 2500,layer1.transform.position.y,layer1.transform.position.z);
		layer2.position = new Vector3((mainCam * scrollSpeedLayer_2)- 2500,layer2.transform.position.y,layer2.transform.position.z);
		// Checked every frame so the backdrop follows strategic mode as soon as it changes.
		if (Level_Manager.Instance().isStrategicMode) 
		{
			strategicBackground.SetActive(true);
		}
		else
		{
			strategicBackground.SetActive(false);
		}
	}
}
