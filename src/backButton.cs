/*
 * Slides between the main, classic and high-score menus when a back-style button is clicked or
 * Escape is pressed, and quits on Escape from the main page. A press in Update, or a call to back,
 * plays the press animation, tweens currentMenu off to x -1 and previousMenu in to x 0, and then
 * runs DisableLastMenu. DisableLastMenu turns the incoming page's graphics and button scripts on
 * at once and the outgoing page's scripts off, and hides the outgoing page's graphics 0.9 s later.
 * The static isAnim and currentPage are shared by every instance: isAnim holds off new moves while
 * one runs, and currentPage records the page for Escape and for Start after a reload.
 */
using UnityEngine;
using System.Collections;

public class backButton : MonoBehaviour {

	#region Fields
	/// <summary>
	/// The page this button slides away; a name of MainMenu or HighScore adds the extra steps in
	/// Update.
	/// </summary>
	public GameObject currentMenu;
	/// <summary>
	/// The page slid in to x 0; DisableLastMenu switches pages only when its name is MainMenu or
	/// ClassicMenu.
	/// </summary>
	public GameObject previousMenu;
	public GameObject text1;
	public GameObject text2;
	private GameObject temp1;
	public float initialX;
	public float initialY;
	/// <summary>
	/// Shared by all back buttons and set only in DisableLastMenu, so further presses are ignored
	/// from the start of a move to MainMenu or ClassicMenu until its 0.9 s wait ends.
	/// </summary>
	public static bool isAnim;
	private bool escaped = false;
	/// <summary>
	/// 1 is the main page, 2 the classic page and 3 the high-score page; being static it outlives a
	/// scene reload, and Start and boardSizeTickPosition read it then.
	/// </summary>
	public static int currentPage = 1;
	#endregion


	#region Methods
	/// <summary>
	/// After a reload with the classic page current, puts ClassicMenu on screen and MainMenu off to
	/// the left at once, keeping currentMenu's y and z.
	/// </summary>
	private void Start(){
		if(currentPage == 2){
			GameObject.Find("ClassicMenu").transform.position = new Vector3(0, currentMenu.transform.position.y, currentMenu.transform.position.z);
			GameObject.Find("MainMenu").transform.position = new Vector3(-1, currentMenu.transform.position.y, currentMenu.transform.position.z);
		}
	}
	
	private void Update(){
        // GetMouseButton stays true every frame the button is held, so repeats are held back only
        // by isAnim; Escape acts only on the back button named for the page that is showing, so
        // one key press moves one page.
        if ((Input.GetMouseButton(0) &&
			guiTexture.HitTest (Input.mousePosition)) ||
			(Input.GetKeyDown(KeyCode.Escape) && currentPage == 2 && name == "backButtonclassic") ||
            (Input.GetKeyDown(KeyCode.Escape) && currentPage == 3 && name == "backButtonHighScore"))
        {
			escaped = true;
            if (!isAnim)
            {
                StartCoroutine(AnimateButton());
                // x -1 is the off-screen spot to the left and x 0 the shown one, the same values
                // Start uses.
                iTween.MoveTo(currentMenu, iTween.Hash("x", -1, "easeType", "easeInOutExpo", "delay", .1));
                iTween.MoveTo(previousMenu, iTween.Hash("x", 0, "easeType", "easeInOutExpo", "delay", .1));
                if (currentMenu.name == "HighScore" && !isAnim)
                {
                    iTween.MoveTo(GameObject.Find("PumpkinObject"), iTween.Hash("x", 0, "easeType", "easeInOutExpo", "delay", .1));
                }
                // Going from MainMenu to HighScore marks page 3, so Escape there finds
                // backButtonHighScore, and slides the pumpkin off, the reverse of the step above.
                if (currentMenu.name == "MainMenu" && previousMenu.name == "HighScore" && !isAnim)
                {
                    currentPage = 3;
                    iTween.MoveTo(GameObject.Find("PumpkinObject"), iTween.Hash("x", -1, "easeType", "easeInOutExpo", "delay", .1));
                }
                if (currentMenu.name == "MainMenu" && !isAnim)
                {
                    // Leaving the main page turns off the scripts on its two menu buttons so they
                    // can't start a second move; DisableLastMenu turns MainMenu-tagged back
                    // buttons on again on return.
                    GameObject.Find("HighScoreButton").GetComponent<backButton>().enabled = false;
                    GameObject.Find("ClassicButton").GetComponent<backButton>().enabled = false;
                }
                // StartCoroutine runs DisableLastMenu up to its first wait at once, so currentPage
                // and isAnim are already updated before the quit check below runs in this frame.
                StartCoroutine(DisableLastMenu());
            }
            
        }
        
        // An Escape that has just sent the classic page back has therefore set currentPage to 1
        // and isAnim to true, so the same press does not also quit.
        if (Input.GetKeyDown(KeyCode.Escape) && currentPage == 1 && !isAnim)
        {
            Application.Quit();
            Debug.Log("Quitting" + currentPage);
        }
	}
	
	/// <summary>
	/// Runs the same move as a press in Update, with menu naming the page left instead of
	/// currentMenu.name; it does nothing while isAnim is set.
	/// </summary>
	public void back(string menu){
        if (!isAnim)
        {
            StartCoroutine(AnimateButton());
            iTween.MoveTo(currentMenu, iTween.Hash("x", -1, "easeType", "easeInOutExpo", "delay", .1));
            iTween.MoveTo(previousMenu, iTween.Hash("x", 0, "easeType", "easeInOutExpo", "delay", .1));
            // menu names the screen being left, as currentMenu does in Update.
            if (menu == "HighScore" && !isAnim)
            {
                iTween.MoveTo(GameObject.Find("PumpkinObject"), iTween.Hash("x", 0, "easeType", "easeInOutExpo", "delay", .1));
            }
            if (menu == "MainMenu" && previousMenu.name == "HighScore" && !isAnim)
            {
                currentPage = 3;
                iTween.MoveTo(GameObject.Find("PumpkinObject"), iTween.Hash("x", -1, "easeType", "easeInOutExpo", "delay", .1));
            }
            if (menu == "MainMenu" && !isAnim)
            {
                GameObject.Find("HighScoreButton").GetComponent<backButton>().enabled = false;
                GameObject.Find("ClassicButton").GetComponent<backButton>().enabled = false;
            }
            StartCoroutine(DisableLastMenu());
        }

	}
	
	/// <summary>
	/// Presses the button for 0.2 s: its scale goes to -0.01 and back to 0, and, only when both
	/// text objects are set, the texts go to 0.25 by 0.15 and back to 0.3 by 0.2; each tween lasts
	/// 0.02 s.
	/// </summary>
	private IEnumerator AnimateButton(){
		iTween.ScaleTo (gameObject, iTween.Hash("x", -0.01, "y", -0.01, "time", 0.02));
		if(text1 && text2){
			iTween.ScaleTo (text1,iTween.Hash("x", 0.25f, "y", 0.15f, "time", 0.02));
			iTween.ScaleTo (text2,iTween.Hash("x", 0.25f, "y", 0.15f, "time", 0.02));
		}
		
		yield return new WaitForSeconds (0.2f);
		
		iTween.ScaleTo (gameObject,iTween.Hash("x", 0, "y", 0, "time", 0.02));
		if(text1 && text2){
			iTween.ScaleTo (text1,iTween.Hash("x", 0.3f, "y", 0.2f, "time", 0.02));
			iTween.ScaleTo (text2,iTween.Hash("x", 0.3f, "y", 0.2f, "time", 0.02));
		}
	}
	
	/// <summary>
	/// The incoming page's graphics and scripts go on at once so it is seen sliding in; the
	/// outgoing page's scripts go off at once so it ignores clicks, but its graphics stay until the
	/// 0.9 s wait ends so it is seen sliding away. A previousMenu of HighScore matches neither
	/// branch, so nothing is toggled and isAnim stays false.
	/// </summary>
	private IEnumerator DisableLastMenu(){
        if (previousMenu.name == "MainMenu" && !isAnim)
        {
            currentPage = 1;
			isAnim = true;
			GameObject[] GameObjects = GameObject.FindGameObjectsWithTag ("MainMenu");
            foreach (GameObject GO in GameObjects)
            {
                if (GO.guiText)
                {
                    GO.guiText.enabled = true;
                }
                if (GO.guiTexture)
                {
                    GO.guiTexture.enabled = true;
                }
                if (GO.GetComponent<backButton>())
                {
                    GO.GetComponent<backButton>().enabled = true;
                }
            }
            GameObject[] GameObjects2 = GameObject.FindGameObjectsWithTag("classicMenu");
            foreach (GameObject GO2 in GameObjects2)
            {
                if (GO2.GetComponent<backButton>())
                {
                    GO2.GetComponent<backButton>().enabled = false;
                }
                if (GO2.GetComponent<startGameButton>())
                {
                    GO2.GetComponent<startGameButton>().enabled = false;
                }
                if(GO2.GetComponent<boardSizeButton>())
                {
                    GO2.GetComponent<boardSizeButton>().enabled = false;
                }
                if (GO2.GetComponent<difficultyButton>())
                {
                    GO2.GetComponent<difficultyButton>().enabled = false;
                }
                if (GO2.GetComponent<themeSetButton>())
                {
                    GO2.GetComponent<themeSetButton>().enabled = false;
                }
            }
            yield return new WaitForSeconds(.9f);
            foreach (GameObject GO2 in GameObject.FindGameObjectsWithTag("classicMenu"))
            {
                if (GO2.guiText)
                {
                    GO2.guiText.enabled = false;
                }
                if (GO2.guiTexture)
                {
                    GO2.guiTexture.enabled = false;
                }
            }

			// Cleared only after the outgoing graphics are hidden, so no new move begins
			// mid-slide.
			isAnim = false;
        }
        // Checked after the first branch has finished; previousMenu has one name, so at most one
        // branch toggles anything.
        if (previousMenu.name == "ClassicMenu" && !isAnim)
        {
            currentPage = 2;
			isAnim = true;
			GameObject[] GameObjects = GameObject.FindGameObjectsWithTag ("classicMenu");
            foreach (GameObject GO in GameObjects)
            {
                if (GO.guiText)
                {
                    GO.guiText.enabled = true;
                }
                if (GO.guiTexture)
                {
                    GO.guiTexture.enabled = true;
                }
                if (GO.GetComponent<backButton>())
                {
                    GO.GetComponent<backButton>().enabled = true;
                }
                if (GO.GetComponent<startGameButton>())
                {
                    GO.GetComponent<startGameButton>().enabled = true;
                }
                if (GO.GetComponent<boardSizeButton>())
                {
                    GO.GetComponent<boardSizeButton>().enabled = true;
                }
                if (GO.GetComponent<difficultyButton>())
                {
                    GO.GetComponent<difficultyButton>().enabled = true;
                }
                if (GO.GetComponent<themeSetButton>())
                {
                    GO.GetComponent<themeSetButton>().enabled = true;
                }
            }
            // Refreshes the difficulty marks from PlayerPrefs each time the classic screen
            // opens, after the whole page is on, so only the saved mark stays shown.
            foreach (GameObject GO in GameObjects)
            {
                if(GO.GetComponent<difficultyButton>())
                {
                    GO.GetComponent<difficultyButton>().SetDifficultyTick();
                }
            }
            GameObject[] GameObjects2 = GameObject.FindGameObjectsWithTag("MainMenu");
            foreach (GameObject GO2 in GameObjects2)
            {
                if (GO2.GetComponent<backButton>())
                {
                    GO2.GetComponent<backButton>().enabled = false;
                }
            }
            yield return new WaitForSeconds(.9f);
            foreach (GameObject GO2 in GameObject.FindGameObjectsWithTag("MainMenu"))
            {
                if (GO2.guiText)
                {
                    GO2.guiText.enabled = false;
                }
                if (GO2.guiTexture)
                {
                    GO2.guiTexture.enabled = false;
                }
            }
            isAnim = false;
        }
		
		escaped = false;
	}
	#endregion
}
