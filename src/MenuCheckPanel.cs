/*
 * Enables the UIButtonMessage on a collider tagged menuPanel while it is inside this trigger and
 * disables it when it leaves. Only panels inside the volume send their button messages.
 */
using UnityEngine;

public class MenuCheckPanel : MonoBehaviour
{
	private void OnTriggerEnter( Collider other )
	{
		if (other.CompareTag("menuPanel"))
		{
			if (other.GetComponent<UIButtonMessage>())
			{
				other.GetComponent <UIButtonMessage>().enabled = true;
			}
		}
	}
	
	private void OnTriggerExit( Collider other )
	{
		if (other.CompareTag("menuPanel"))
		{	
			if (other.GetComponent<UIButtonMessage>())
			{
				other.GetComponent <UIButtonMessage>().enabled = false;
			}
		}
	}
}
