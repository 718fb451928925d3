/*
 * Adds scaled frame time to elapsed every frame while pauseTimer is true, which it is from the
 * start, and logs the running total each frame.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	private float startTime;
	
	private float restSeconds ;
	private int roundedRestSeconds ;
	private float displaySeconds ;
	private float displayMinutes ;
	
	private float Timeleft;
	public float timeToGold;
	
	private string timetext;
	
	public UILabel timex;
	
	private bool pauseTimer = true;
	
	
	private float elapsed;
 
	void Start () {
		
	}
 	
	void Update () {
		
		if(pauseTimer)
		{
		elapsed += Time.deltaTime;
		}
		
		Debug.Log(elapsed);

		
	}
}
