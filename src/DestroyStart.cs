/*
 * Destroys its GameObject 1.4 seconds after Start runs.
 */
using UnityEngine;

public class DestroyStart : MonoBehaviour {

	void Start () {
		Destroy(gameObject, 1.4f);
	}

}
