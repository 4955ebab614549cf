/*
 * Unpauses by calling pause(false) on the PauseButton object, either on a click on its own
 * GUITexture or on Escape. Its Update runs only while pauseButton has enabled it.
 */
using UnityEngine;

public class resumeButton : MonoBehaviour {

	private GameObject pauseButtonGameObject;
	
	// Use this for initialization
	void Start () {
		
		pauseButtonGameObject = GameObject.Find ("PauseButton");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				
				pauseButtonGameObject.GetComponent<pauseButton>().pause(false);
			}  
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			pauseButtonGameObject.GetComponent<pauseButton>().pause(false);
		}
	}
}
