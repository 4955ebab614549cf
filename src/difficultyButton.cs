/*
 * Each instance is one difficulty option, and the three instances share three mark objects found
 * by name ("easyActive", "mediumActive", "hardActive"). Start loads the saved difficulty and shows
 * its mark. A press on this option's own texture saves its value, shows its mark and hides the
 * other two. The matching release plays the press tween back. backButton's DisableLastMenu calls
 * SetDifficultyTick each time the classic screen opens, so the marks follow PlayerPrefs rather
 * than state held by any one instance.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One difficulty option (1 easy, 2 medium, 3 hard); a press saves it and shows only its own active
/// mark.
/// </summary>
public class difficultyButton : MonoBehaviour {
	
	#region Fields
	public int difficulty;
	public GameObject buttonGO;
	private GameObject easyActiveGO;
	private GameObject mediumActiveGO;
	private GameObject hardActiveGO;
    /// <summary>
    /// Stays 1 when no "Difficulty" key exists.
    /// </summary>
    private int storedDifficulty = 1;
	public GameObject text1, text2;
	/// <summary>
	/// Unlike backButton.isAnim, this flag is per instance, so one option's tween does not block
	/// another's.
	/// </summary>
	public bool isAnim, holding;
	#endregion
	
	#region Methods
	private void Start(){
		easyActiveGO = GameObject.Find("easyActive");
		mediumActiveGO = GameObject.Find("mediumActive");
		hardActiveGO = GameObject.Find("hardActive");
		
		// Writes default 1 when no difficulty is stored, so SetDifficultyTick finds a value.
		if (PlayerPrefs.HasKey ("Difficulty")) {
			storedDifficulty = PlayerPrefs.GetInt ("Difficulty");
		} else {
			PlayerPrefs.SetInt("Difficulty",1);
		}
		// Every instance runs this, each setting the same three marks from the same stored value,
		// so start order does not matter.
		SetDifficultyTick();
		// A difficulty outside 1 to 3 keeps whatever buttonGO was set to in the inspector.
		if(difficulty == 1){
			buttonGO = GameObject.Find("easyActive");
		}
		if(difficulty == 2){
			buttonGO = GameObject.Find("mediumActive");
		}
		if(difficulty == 3){
			buttonGO = GameObject.Find("hardActive");
		}
	}
	
	private void Update(){
		// GetMouseButtonDown is true for one frame only, so a held click saves and animates once.
		if(Input.GetMouseButtonDown(0) &&
	   		guiTexture.HitTest (Input.mousePosition)){
			holding = true;
            // All three checks run on each press. For difficulty 2, easy and hard are hidden and
            // medium is shown and saved. A value outside 1 to 3 hides all three marks and saves
            // nothing.
            if (difficulty == 1)
            {
                easyActiveGO.guiTexture.enabled = true;
                PlayerPrefs.SetInt("Difficulty", 1);
				// Saving at once keeps the choice even if the app quits before PlayerPrefs would
				// otherwise be written.
				PlayerPrefs.Save ();
                StartCoroutine(ScaleButton(easyActiveGO,true));
            }
            else
            {
                easyActiveGO.guiTexture.enabled = false;
            }
            
            if (difficulty == 2)
            {
                mediumActiveGO.guiTexture.enabled = true;
                PlayerPrefs.SetInt("Difficulty", 2);
				PlayerPrefs.Save ();
                StartCoroutine(ScaleButton(mediumActiveGO,true));
            }
            else
            {
                mediumActiveGO.guiTexture.enabled = false;
            }
            if (difficulty == 3)
            {
				hardActiveGO.guiTexture.enabled = true;
                PlayerPrefs.SetInt("Difficulty", 3);
				PlayerPrefs.Save ();
                StartCoroutine(ScaleButton(hardActiveGO,true));
            }
            else
            {
                hardActiveGO.guiTexture.enabled = false;
            }
		}
		// Release only undoes the press on the button that set holding, so other options stay
		// still.
		if(Input.GetMouseButtonUp(0) && holding){
			if (difficulty == 1)
            {
                StartCoroutine(ScaleButton(easyActiveGO,false));
            }
            if (difficulty == 2)
            {
                StartCoroutine(ScaleButton(mediumActiveGO,false));
            }
            if (difficulty == 3)
            {
                StartCoroutine(ScaleButton(hardActiveGO,false));
            }
			holding = false;
		}
	}

	/// <summary>
	/// Press moves the active mark left (easy 0.3210474 to 0.30474) and labels down; release
	/// returns them. isAnim blocks a second press tween for 0.1 s.
	/// </summary>
	private IEnumerator ScaleButton(GameObject whichButton, bool down){
		// Release does not check isAnim, so it always runs. Only a second press within 0.1 s is
		// skipped.
		if(!isAnim && down){
			isAnim = true;
			
			iTween.ScaleTo (gameObject,iTween.Hash("x", -0.02, "y", -0.02, "time", 0.02));
			iTween.ScaleTo (text1,iTween.Hash("x", 0.25f, "y", 0.15f, "time", 0.02));
			iTween.ScaleTo (text2,iTween.Hash("x", 0.25f, "y", 0.15f, "time", 0.02));
			iTween.ScaleTo (whichButton,iTween.Hash("x", -0.02, "y", -0.02, "time", 0.02));
			// These small drops (0.882 to 0.880, 0.8795 to 0.8793) are undone by the release
			// branch.
			iTween.MoveTo (text1,iTween.Hash("y", 0.880, "time", 0.02));
			iTween.MoveTo (text2,iTween.Hash("y", 0.8793, "time", 0.02));
            if(difficulty == 1)
            {
			    // Easy shifts by 0.0163074, medium by 0.0200504 and hard by 0.0313585, each
			    // measured against the x its release restores.
			    iTween.MoveTo (whichButton,iTween.Hash("x", 0.30474, "time", 0.02));

            }
            if (difficulty == 2)
            {
				iTween.MoveTo (whichButton,iTween.Hash("x", 0.632, "time", 0.02));
            }
            if (difficulty == 3)
            {
				iTween.MoveTo (whichButton,iTween.Hash("x", 0.894, "time", 0.02));
            }
			
			yield return new WaitForSeconds (0.1f);
			isAnim = false;
		}
		if(!down){
			iTween.ScaleTo (gameObject,iTween.Hash("x", 0, "y", 0, "time", 0.02));
			iTween.ScaleTo (whichButton,iTween.Hash("x", 0, "y", 0, "time", 0.02));
			iTween.ScaleTo (text1,iTween.Hash("x", 0.3f, "y", 0.2f, "time", 0.02));
			iTween.ScaleTo (text2,iTween.Hash("x", 0.3f, "y", 0.2f, "time", 0.02));
			iTween.MoveTo (text1,iTween.Hash("y", 0.882, "time", 0.02));
			iTween.MoveTo (text2,iTween.Hash("y", 0.8795, "time", 0.02));
            if (difficulty == 1)
            {
				iTween.MoveTo (whichButton,iTween.Hash("x", 0.3210474, "time", 0.02));
            }
            if (difficulty == 2)
            {
				iTween.MoveTo (whichButton,iTween.Hash("x", 0.6520504, "time", 0.02));
            }
            if (difficulty == 3)
            {
				iTween.MoveTo (whichButton,iTween.Hash("x", 0.9253585, "time", 0.02));
            }

			yield return new WaitForSeconds (0.2f);
			isAnim = false;
		}
	}
	

	
	/// <summary>
	/// Reads the saved difficulty and shows exactly one of the three marks; values outside 1 to 3
	/// change none.
	/// </summary>
	public void SetDifficultyTick(){
		// Reads PlayerPrefs again rather than trusting the storedDifficulty from Start, so a call
		// from DisableLastMenu shows the value saved by the latest press on any option.
		if (PlayerPrefs.HasKey ("Difficulty")) {
			storedDifficulty = PlayerPrefs.GetInt ("Difficulty");
		} else {
			PlayerPrefs.SetInt("Difficulty",1);
		}
		if(storedDifficulty == 1){
				easyActiveGO.guiTexture.enabled = true;
				mediumActiveGO.guiTexture.enabled = false;
				hardActiveGO.guiTexture.enabled = false;
		}
		if(storedDifficulty == 2){
				easyActiveGO.guiTexture.enabled = false;
				mediumActiveGO.guiTexture.enabled = true;
				hardActiveGO.guiTexture.enabled = false;
		}
		if(storedDifficulty == 3){
				easyActiveGO.guiTexture.enabled = false;
				mediumActiveGO.guiTexture.enabled = false;
				hardActiveGO.guiTexture.enabled = true;
		}
	}
	
	#endregion
}
