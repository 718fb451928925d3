/*
 * Moves only this object to layer 9 at start; its children keep their own layers.
 */
using UnityEngine;

public class ChangeLayer : MonoBehaviour
{
	private void Start ()
	{
		gameObject.layer = 9;
	}
}
