using UnityEngine;

public class reloadButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Restores normal time before reloading, since pausing set timeScale to 0.
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				Time.timeScale= 1;
				Application.LoadLevel ("Game");
			}  
		}
	}
}
