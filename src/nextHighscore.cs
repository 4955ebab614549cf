/*
 * Steps the high-score view through game modes 2 to 6, one step per click, and shows each mode's
 * scores and symbol. gameMode is static, so both arrow buttons and later scene loads share it.
 */
using UnityEngine;
using System.Collections;

public class nextHighscore : MonoBehaviour {
	public bool next;
	public Texture[] symbols;
	private static int gameMode;
	private bool delay;
	private bool buttonDown;

	void Start () {
		// 0 means not yet set, so the first instance copies the mode from showHighScore.
		if(gameMode == 0){
			gameMode = GameObject.Find("HighScores").GetComponent<showHighScore>().gameMode;
		}
	}
	// Update is called once per frame
	void Update () {
		// buttonDown makes a held button count once; delay adds a 0.2 s lockout between steps.
		if(Input.GetMouseButton(0) && !buttonDown &&
	   		guiTexture.HitTest(Input.mousePosition))
		{
			StartCoroutine(ChangeHighscore());
			buttonDown = true;
		}
		if(Input.GetMouseButtonUp(0) && buttonDown){
			buttonDown = false;
		}
	}
	
	private IEnumerator ChangeHighscore(){
		if(!delay){
			delay = true;
			if(next){
				// Wraps both ways: next from 6 gives 2, previous from 2 gives 6.
				if(gameMode == 6){
					gameMode = 2;
				} else{
					gameMode += 1;
				}
			} else {
				if(gameMode == 2){
					gameMode = 6;
				} else {
					gameMode -= 1;
				}
			}
			GameObject.Find("HighScores").GetComponent<showHighScore>().ShowHighScore(gameMode);
			setSymbol();
			yield return new WaitForSeconds(0.2f);
			delay = false;
		}
		yield return null;
	}
	
	private void setSymbol(){
		// Mode 2 uses symbols[0] and mode 6 symbols[4], so symbols needs five entries.
		GameObject.Find("Highscore_ModeSymbol").guiTexture.texture = symbols[gameMode-2];
	}

	public void setSymbolFirst(){
		// Shows the current mode without stepping it; after a reload that is the mode last browsed.
		GameObject.Find("HighScores").GetComponent<showHighScore>().ShowHighScore(gameMode);
		setSymbol();
	}
}
