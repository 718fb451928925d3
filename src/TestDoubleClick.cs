/*
 * Writes a fixed debug log line whenever DoubleClick is called.
 */
using UnityEngine;

public class TestDoubleClick : MonoBehaviour {

	public void DoubleClick () {
        Debug.Log ("DoubleClick");	
	}	
}
