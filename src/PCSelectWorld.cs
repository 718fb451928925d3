using UnityEngine;

public class PCSelectWorld : MonoBehaviour 
{
	
	// Update is called once per frame
	void Update () 
	{
		// Space or Return acts like a click, but only while the UIButtonMessage on this object is
		// enabled.
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
		{
			if(GetComponent<UIButtonMessage>().enabled)	GetComponent<UIButtonMessage>().Send();
				
		}
	
	}
}
