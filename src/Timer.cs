using UnityEngine;

// Allow editing of the GUIText string attached
[System.Serializable]
public class Timer : MonoBehaviour {

	public float time;			// Elapsed real time in seconds
	public GUIText gui;			// Put timer on gui text object
	
	private float startTime;	// Time the count starts from
	
	// Set the timer to start count the amount of time that has passed at the very first frame 
	public void Start () {
		// Elapsed time is counted from this component's first frame, not from the start of the
		// game.
		startTime = Time.time;
	}
	
	// The function decides how the timer actually functions.
	public void Update () {
		time 			= Time.time - startTime;	// Determines elapsed time
		var minutes 	= (int)(time / 60);	// Determines minutes
		// 125.7 seconds gives 2 minutes and 5 seconds, shown as "2:05". Seconds below ten get a
		// leading zero.
		var seconds 	= (int)(time % 60);	// Determines seconds
		
		// Formats the time string on the GUIText attached
		if (seconds < 10) gui.text = minutes + ":0" + seconds;
		else 			  gui.text = minutes + ":" 	+ seconds;
	}
}
