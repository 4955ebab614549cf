/*
 * Shows the current theme on a menu button and, on release, swaps the classic menu for the theme
 * picker. Start defaults ThemeSet to 1 and sets the texture. ChangeButton, which themeSetSelect
 * also calls after a choice, maps themes 1 to 3 onto button1 to button3. A press scales the button
 * and sets isPressed, and mouse-up then runs the release path.
 */
using UnityEngine;
using System.Collections;

public class themeSetButton : MonoBehaviour {
	
	private GameObject[] themeSetMenu;
	
	public Texture button1, button2, button3;
	public GameObject text1, text2;
	
	public bool isPressed;
	
	
	// Use this for initialization
	void Start () {
		
		
		themeSetMenu = GameObject.FindGameObjectsWithTag("themeSetMenu");
		
		if(!PlayerPrefs.HasKey("ThemeSet")){
			PlayerPrefs.SetInt("ThemeSet", 1);
		}
		
		ChangeButton();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				// The press coroutine restarts on each frame that the mouse is held over the
				// button.
				StartCoroutine(AnimateButton(true));
				
			}  
		}
		
	if(Input.GetMouseButtonUp(0)){
		
			// Release fires on any mouse-up after a press, even when the pointer has left the
			// button.
			if(isPressed){
				StartCoroutine(AnimateButton(false));
				isPressed=false;
			}
	}
		
	}
	
	public void ChangeButton() {
		
		int theme = PlayerPrefs.GetInt("ThemeSet");
		
		
		if (theme == 1){
		
			gameObject.guiTexture.texture = button1;
		}
		
		if (theme == 2){
		
			gameObject.guiTexture.texture = button2;
		}
		
		// Any other stored value leaves the texture unchanged.
		if (theme == 3){
		
			gameObject.guiTexture.texture = button3;
		}
		
	}
	
	
	
	IEnumerator AnimateButton(bool down){
			
		if(down == true){
			
			isPressed = true;
		
			//animate Button
			iTween.ScaleTo(gameObject, iTween.Hash("x",-0.01,"y",-0.01,"time", 0.02));
			
			// Both text objects must be assigned; if only one is set, neither is scaled.
			if(text1 && text2){
				iTween.ScaleTo(text1, iTween.Hash("x",0.25f,"y",0.15f,"time", 0.02));
				iTween.ScaleTo(text2, iTween.Hash("x",0.25f,"y",0.15f,"time", 0.02));
			}
		
			yield return new WaitForSeconds (0.2f);
			
			
		}
		
		if(down == false){
		
			isPressed = false;
		
			//animate Button
			iTween.ScaleTo(gameObject, iTween.Hash("x",0,"y",0,"time", 0.02));
			
			if(text1 && text2){
				iTween.ScaleTo(text1, iTween.Hash("x",0.3f,"y",0.2f,"time", 0.02));
				iTween.ScaleTo(text2, iTween.Hash("x",0.3f,"y",0.2f,"time", 0.02));
			}
			yield return new WaitForSeconds (0.02f);
			
			// Enabling the themeSetSelect scripts lets the picker options take input. The classic
			// menu scripts below are disabled, this one included, so it stops handling clicks.
			foreach (GameObject themeSetMenuGO in themeSetMenu){
				
				if (themeSetMenuGO.guiTexture){
					themeSetMenuGO.guiTexture.enabled = true;
				}
				
				if (themeSetMenuGO.guiText){
					themeSetMenuGO.guiText.enabled = true;
				}
				
				if (themeSetMenuGO.GetComponent<themeSetSelect>()){
					themeSetMenuGO.GetComponent<themeSetSelect>().enabled = true;
				}
			
				
			}
			
			
			
			GameObject[] classicMenu = GameObject.FindGameObjectsWithTag("classicMenu");
			foreach (GameObject GO in classicMenu){
			
					if (GO.guiText) {
						GO.guiText.enabled = false;
					}
					if (GO.guiTexture) {
						GO.guiTexture.enabled = false;
					}
					if (GO.GetComponent<backButton>()) {
						GO.GetComponent<backButton>().enabled = false;
					}
					if (GO.GetComponent<startGameButton>()) {
						GO.GetComponent<startGameButton>().enabled = false;
					}
					if (GO.GetComponent<boardSizeButton>()) {
						GO.GetComponent<boardSizeButton>().enabled = false;
					}
					if (GO.GetComponent<difficultyButton>()) {
						GO.GetComponent<difficultyButton>().enabled = false;
					}
					if (GO.GetComponent<themeSetButton>()) {
						GO.GetComponent<themeSetButton>().enabled = false;
					}
			}
			
		}
	
	}
	
}
