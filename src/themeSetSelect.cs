/*
 * Handles one option of the theme picker and saves its themeSet value on release. A press scales
 * the button and sets isPressed. On mouse-up the coroutine stores themeSet as ThemeSet, hides the
 * themeSetMenu-tagged objects and disables their scripts, refreshes the ThemeSetButton texture,
 * and re-enables the classic menu. Escape does the same without saving.
 */
using UnityEngine;
using System.Collections;

public class themeSetSelect : MonoBehaviour {
	
	public int themeSet;
	private GameObject[] themeSetMenu;
	public bool isPressed;
	
	// Use this for initialization
	void Start () {
	
		themeSetMenu = GameObject.FindGameObjectsWithTag("themeSetMenu");
		
		// Defaults ThemeSet to 1 when nothing is stored yet, as themeSetButton does.
		if(!PlayerPrefs.HasKey("ThemeSet")){
			PlayerPrefs.SetInt("ThemeSet", 1);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
	
				StartCoroutine(AnimateButton(true));
			}  
		}
		
		
		if(Input.GetMouseButtonUp(0)){
		
			// An option that saw a press reacts to mouse-up wherever the pointer is released.
			if(isPressed){
				StartCoroutine(AnimateButton(false));
				
			}
		}
		
		// Cancel
		if(Input.GetKeyDown(KeyCode.Escape))	 {
			
			
			// Escape closes the picker and leaves ThemeSet as it was. Each enabled option runs
			// this block, and the repeats only set the same states again.
			foreach (GameObject themeSetMenuGO in themeSetMenu){
				
				 if (themeSetMenuGO.guiTexture) {
					themeSetMenuGO.guiTexture.enabled = false;
				}
				
				if (themeSetMenuGO.guiText) {
					themeSetMenuGO.guiText.enabled = false;
				}
				
				if (themeSetMenuGO.GetComponent<themeSetSelect>()){
					themeSetMenuGO.GetComponent<themeSetSelect>().enabled = false;
				}
		}
			
			// The object must be named ThemeSetButton. Its image is refreshed from the ThemeSet
			// value already stored.
			GameObject.Find ("ThemeSetButton").GetComponent<themeSetButton>().ChangeButton();
			
			GameObject[] classicMenu = GameObject.FindGameObjectsWithTag("classicMenu");
			foreach (GameObject GO in classicMenu){
			
					if (GO.guiText) {
						GO.guiText.enabled = true;
					}
					if (GO.guiTexture) {
						GO.guiTexture.enabled= true;
					}
					
					if (GO.GetComponent<backButton>()) {
						GO.GetComponent<backButton>().enabled = true;
					}
					if (GO.GetComponent<startGameButton>()) {
						GO.GetComponent<startGameButton>().enabled = true;
					}
					if (GO.GetComponent<boardSizeButton>()) {
						GO.GetComponent<boardSizeButton>().enabled = true;
					}
					if (GO.GetComponent<difficultyButton>()) {
						GO.GetComponent<difficultyButton>().enabled = true;
					}
					if (GO.GetComponent<themeSetButton>()) {
						GO.GetComponent<themeSetButton>().enabled = true;
					}
			}
			// Runs after the whole page is re-enabled so only the saved tick mark stays shown.
			foreach (GameObject GO in classicMenu){
					if (GO.GetComponent<difficultyButton>()) {
						GO.GetComponent<difficultyButton>().SetDifficultyTick();
					}		
			}
		}
	}
	
	IEnumerator AnimateButton(bool down){
			
		if(down == true){
			isPressed = true;
			//animate Button
			iTween.ScaleTo(gameObject, iTween.Hash("x",-0.01,"y",-0.01,"time", 0.02));
		
			// This wait only delays the end of the press coroutine, and the release starts in its
			// own coroutine.
			yield return new WaitForSeconds (0.2f);
		}
		
		if(down == false){
		
		isPressed = false;
		//animate Button
		iTween.ScaleTo(gameObject, iTween.Hash("x",0,"y",0,"time", 0.02));
		// The short wait lets the 0.02-second scale-back tween finish before the picker is hidden.
		yield return new WaitForSeconds (0.02f);
		
			// Save ThemeSet
			PlayerPrefs.SetInt("ThemeSet", themeSet); // => 1= Karton , 2= Holz , 3= Pumpkin
			
			foreach (GameObject themeSetMenuGO in themeSetMenu){
				
				 if (themeSetMenuGO.guiTexture) {
					themeSetMenuGO.guiTexture.enabled = false;
				}
				
				if (themeSetMenuGO.guiText) {
					themeSetMenuGO.guiText.enabled = false;
				}
				
				// Disabling every option, this one included, stops picker input until
				// themeSetButton opens the picker again.
				if (themeSetMenuGO.GetComponent<themeSetSelect>()){
					themeSetMenuGO.GetComponent<themeSetSelect>().enabled = false;
				}
			}
			
			// This runs after the save, so the theme button shows the option just chosen.
			GameObject.Find ("ThemeSetButton").GetComponent<themeSetButton>().ChangeButton();
			
			GameObject[] classicMenu = GameObject.FindGameObjectsWithTag("classicMenu");
			foreach (GameObject GO in classicMenu){
			
					if (GO.guiText) {
						GO.guiText.enabled = true;
					}
					if (GO.guiTexture) {
						GO.guiTexture.enabled= true;
					}
					if (GO.GetComponent<backButton>()) {
						GO.GetComponent<backButton>().enabled = true;
					}
					if (GO.GetComponent<startGameButton>()) {
						GO.GetComponent<startGameButton>().enabled = true;
					}
					if (GO.GetComponent<boardSizeButton>()) {
						GO.GetComponent<boardSizeButton>().enabled = true;
					}
					if (GO.GetComponent<difficultyButton>()) {
						GO.GetComponent<difficultyButton>().enabled = true;
					}
					if (GO.GetComponent<themeSetButton>()) {
						GO.GetComponent<themeSetButton>().enabled = true;
					}
			}
			foreach (GameObject GO in classicMenu){
					if (GO.GetComponent<difficultyButton>()) {
						GO.GetComponent<difficultyButton>().SetDifficultyTick();
					}		
			}
		}
	
	}
	
}
