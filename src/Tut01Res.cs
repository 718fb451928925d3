/*
 * On start, when the shop is disabled, moves this object to a fixed local x, keeping y and z.
 */
using UnityEngine;

public class Tut01Res : MonoBehaviour {

	void Start() {
		if(!Game_Manager.IsShopEnabled()){
		gameObject.transform.localPosition = new Vector3(0.7312927f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z); 
		}
		
		
		

	}
}
