/*
 * Pauses the game when its GUITexture is clicked and resumes it through pause(false). pause sets
 * Time.timeScale, toggles cardSelection on CardControl and calls activatePauseMenuGUI, which shows
 * or hides each Pausemenu-tagged texture, disables this button while paused and enables the menu,
 * replay and resume buttons. Start must cache those objects before pause is called.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour {
	
	private GameObject[] pauseElements;
	private GameObject[] GUIElements;
	private GameObject pauseButtonGameObject;
	public GameObject cardController;
	
	private GameObject menuButtonGO;
	private GameObject replayButtonGO;
	private GameObject resumeButtonGO;
	
	void Start () {
		
		pauseElements = GameObject.FindGameObjectsWithTag("Pausemenu");
		cardController = GameObject.Find ("CardControl");
		
		menuButtonGO = GameObject.Find ("ButtonMenu");
		replayButtonGO = GameObject.Find ("ButtonReplay");
		resumeButtonGO = GameObject.Find ("ButtonResume");
	}
	
	// Update is called once per frame
	void Update () {
		
		 if(Input.GetMouseButton(0)){
				if(guiTexture.HitTest(Input.mousePosition)){
									
					pause(true);
				}  
			}
				
}
	
	public void pause(bool active){
		// activate / deactivate pause menu
			if(active){
				Time.timeScale= 0;
				
				activatePauseMenuGUI(true);
				cardController.GetComponent<cardSelection>().enabled = false;
			}
			else{
				Time.timeScale= 1;
			
				activatePauseMenuGUI(false);
				cardController.GetComponent<cardSelection>().enabled = true;
			}
	}
	
	
	void activatePauseMenuGUI (bool active) {
		
		for(int i= 0; i <= (pauseElements.Length -1); i++){
			pauseElements[i].guiTexture.enabled = active;
		}
		
		// Disabling itself keeps Update from pausing again while the mouse is still held.
		gameObject.GetComponent<pauseButton>().enabled = !active;
		
		menuButtonGO.GetComponent<menuButton>().enabled = active;
		replayButtonGO.GetComponent<reloadButton>().enabled = active;
		resumeButtonGO.GetComponent<resumeButton>().enabled = active;
		
	}
	
}
