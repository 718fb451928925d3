/*
 * On start, if the shop is disabled, shifts this object to a fixed local x while its local y and z
 * stay unchanged.
 */
using UnityEngine;

public class Tut02Remove : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
		if(!Game_Manager.IsShopEnabled()){
		gameObject.transform.localPosition = new Vector3(-37.30469f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z); 
		}
		
	}
}
