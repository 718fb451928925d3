/*
 * At start it pushes a ball and gives it a random tilt. Each frame it moves a transform with the
 * stick axes, logs buttons and axes, and changes the orthographic camera size with the triggers
 * and the ZoomPad axis.
 */
using UnityEngine;

public class XboxController : MonoBehaviour {
    public Transform cude;
    public GameObject ball;        
    private bool isOn;
    private float zoomVal;

    private void Start(){
        // The tilt is between -45 and 45 degrees about the ball's local x axis, applied after the
        // push.
        float rotVal = Random.Range( -45f, 45f );
        // This is a single call in Force mode, so the ball gets only one physics step of this
        // force, and its effect depends on the ball's mass and the fixed time step.
        ball.rigidbody.AddRelativeForce(Vector3.right * 5000, ForceMode.Force);        
        ball.transform.Rotate(Vector3.right * rotVal);
    }

	
	// Update is called once per frame
	
    void Update() {

        // Axis values from -1 to 1 give up to 10 units per second; for example, full tilt at 60
        // fps moves about 0.17 units a frame.
        float v = Input.GetAxis("Vertical") * 10 * Time.deltaTime;
        float h = Input.GetAxis("Horizontal") * 10 * Time.deltaTime;
        cude.Translate(h, v, 0f);

        if ( Input.GetKeyDown( KeyCode.Space ) ) {
            Debug.Log ("Key Space");
        }

        if (Input.GetButtonDown("Jump")) {
            Debug.Log ("Key jump");
        }

        if (Input.GetButtonDown("Start")) {
            Debug.Log("Start");
        }

        if (Input.GetButtonDown("Back")) {
            Debug.Log("Back");
        }

        if (Input.GetButtonDown("ChangeZombieRight")) {
            Debug.Log("ChangeZombieRight");
        }

        if (Input.GetButtonDown("ChangeZombieLeft")) {
            Debug.Log("ChangeZombieLeft");
        }

        Debug.Log("Zoom map " + Input.GetAxis("Mouse ScrollWheel"));

        if (Input.GetButtonDown("StrategicMode")) {
            Debug.Log("StrategicMode");
        }

        if (Input.GetAxis("Vertical") > 0 ) {
            Debug.Log("Do gory");
        }

        if (Input.GetAxis("Vertical") < 0) {
            Debug.Log("Na dol");
        }

        if (Input.GetAxis("Horizontal") < 0 ) {
            Debug.Log("W lewo");
        }

        if (Input.GetAxis("Horizontal") > 0) {
            Debug.Log("W prawo");
        }


        Debug.Log(Input.GetAxis("TriggerRight"));
        // Thresholds skip tiny idle axis values; each frame past the threshold changes the size by
        // 3, and zooming in stops at a size of 3 so the view never collapses or turns over.
        if (Input.GetAxis("TriggerRight") > 0.0001f ) {
            Camera.main.orthographicSize += 3;                        
            
        }

        if (Input.GetAxis("TriggerLeft") > 0.0001f) {
            Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize - 3, 3);
        }

        //zoom pada xbox
        if ( Input.GetAxis( "ZoomPad" ) > 0.03f) {
            // This uses the camera on this object rather than Camera.main, with a wider 0.03 dead
            // zone; for example, a size of 4 zoomed in gives Max(1, 3) = 3.
            camera.orthographicSize += 3;
        }

        if (Input.GetAxis("ZoomPad") < -0.03f) { 
            camera.orthographicSize = Mathf.Max(camera.orthographicSize - 3, 3);
        }

        Debug.Log("Enter spawn point " + Input.GetAxis( "EnterSpawnPoint" ));
    }
}
