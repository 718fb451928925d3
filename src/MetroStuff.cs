/*
 * Declares a MonoBehaviour whose Start and Update bodies are empty, so attaching it adds no
 * behavior.
 */
using UnityEngine;

public class MetroStuff : MonoBehaviour
{
	
	void Start ()
	{
	
	}
	

	void Update ()
	{
	
	}
}
