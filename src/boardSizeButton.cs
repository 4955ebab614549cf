/*
 * Lets each board-size button save its card counts and mark itself as chosen. A click writes
 * amountCardsX and amountCardsZ to PlayerPrefs, moves the shared activeBoardSize tick straight to
 * the x for that width, and plays a press tween on the button and tick; releasing the mouse plays
 * the reverse on the button that was pressed.
 */
using UnityEngine;
using System.Collections;

public class boardSizeButton : MonoBehaviour {
	#region Fields
	private GameObject tick;
	private bool isAnim, isPressed;
	private float tempX;
    /// <summary>
    /// Set per button; widths 2 to 6 have tick positions, any other width is saved but leaves the
    /// tick where it is.
    /// </summary>
    public int amountCardsX = 3, amountCardsZ = 3;
	/// <summary>
	/// Tick x for each width, the same values boardSizeTickPosition uses, with initY as the tick's
	/// resting y.
	/// </summary>
	private float pos2x3 = 0.169354f;
	private float pos3x4 = 0.3687459f;
	private float pos4x5 = 0.5660909f;
	private float pos5x6 = 0.7621318f;
	private float pos6x7 = 0.959612f;
	private float initY = 0.6590663f;
	#endregion
	
	#region Methods
	void Start () {
		tick = GameObject.Find("activeBoardSize");
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && 
	   		guiTexture.HitTest(Input.mousePosition))
		{
            PlayerPrefs.SetInt ("amountCardsX", amountCardsX);
			PlayerPrefs.SetInt ("amountCardsZ", amountCardsZ);
			PlayerPrefs.Save();
			
			if(amountCardsX == 2) {
				tick.transform.position = new Vector3(
					pos2x3,
					tick.transform.position.y,
					tick.transform.position.z);
			}
			if(amountCardsX == 3) {
				tick.transform.position = new Vector3(
					pos3x4,
					tick.transform.position.y,
					tick.transform.position.z);
			}
			if(amountCardsX == 4) {
				tick.transform.position = new Vector3(
					pos4x5,
					tick.transform.position.y,
					tick.transform.position.z);
			}
			if(amountCardsX == 5) {
				tick.transform.position = new Vector3(
					pos5x6,
					tick.transform.position.y,
					tick.transform.position.z);
			}
			if(amountCardsX == 6) {
				tick.transform.position = new Vector3(
					pos6x7,
					tick.transform.position.y,
					tick.transform.position.z);
			}
			
			StartCoroutine(AnimateButton(true));
		}
		// isPressed belongs to each button, so a release restores only the button that was
		// pressed.
		if(Input.GetMouseButtonUp(0) && isPressed){
			StartCoroutine(AnimateButton(false));
		}
	}

	/// <summary>
	/// Pressing nudges the tick by -0.01 x and +0.01 y and shrinks both; releasing restores the x
	/// read at the press and initY.
	/// </summary>
	private IEnumerator AnimateButton(bool down){
		isPressed = true;
		if(down){
			// Read after Update has moved the tick, so it is the new column: a width-4 press gives
			// tempX 0.5660909, the tick tweens to 0.5560909 and returns there on release.
			tempX = tick.transform.position.x;
		}
		if(!isAnim && down){
			isAnim = true;
			
			iTween.ScaleTo (gameObject,iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.02));
			iTween.ScaleTo (tick,iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.02));
			iTween.MoveTo (tick, iTween.Hash ("x", tempX - 0.01f, "y", initY + 0.01f,"time", 0.02));
			
			yield return new WaitForSeconds (0.2f);
			isAnim = false;
		}
		if(!down){
			iTween.ScaleTo (gameObject,iTween.Hash("x", 0, "y", 0, "time", 0.02));
			iTween.ScaleTo (tick,iTween.Hash("x", 0, "y", 0, "time", 0.02));
			iTween.MoveTo (tick, iTween.Hash ("x", tempX, "y", initY, "time", 0.02));
			isPressed = false;
		}
		isAnim = false;
	}
	#endregion
}
