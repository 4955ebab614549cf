using UnityEngine;

public class menuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Resets timeScale first, because the pause menu leaves it at 0 and it carries over into
		// the loaded scene.
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				Time.timeScale= 1;
				Application.LoadLevel ("MainMenu");
			}  
		}
		
		
	}
}
