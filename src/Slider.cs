/*
 * Lets the user drag a button GUITexture along a bar and turns its position into a value between
 * minValue and maxValue, shown rounded in an optional GUIText. OnMouseDown sets the limits that
 * OnMouseDrag clamps to, so a drag relies on the press that starts it. Movement follows the
 * direction setting, with the other axis held at the position recorded in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Slider : MonoBehaviour {
	public GUITexture sliderBar;
	public GUITexture sliderButton;
	public GUIText sliderValue;
	public float minValue;
	public float maxValue;
	public float currentValue;
	public directions direction;

	private Vector3 mousePos;
	
	private float originalX;
	private float originalY;
	
	private float xMin;
	private float xMax;
	private float yMin;
	private float yMax;

	public Slider(){
		maxValue = 100f;
		direction = directions.horizontal;	// Direction is set to horizontal by default, this way this value doesn't need to be set manually.
	}

	//For setting the original position of the button
	public virtual IEnumerator Start(){
		// Reads the button's resting position one frame later; these values hold the off axis
		// fixed while dragging.
		yield return null;
		originalX = sliderButton.transform.position.x;
		originalY = sliderButton.transform.position.y;
	}
	
	//Calculating the limits of the bar and resetting the pixel inset of the button if needed
	public virtual void OnMouseDown (){
		mousePos = Input.mousePosition;
		if(direction == directions.horizontal){
			Rect inset = sliderButton.pixelInset;
			inset.x = 0;
			sliderButton.pixelInset = inset;
			// Limits are the bar's screen edges shifted left by half the button width, converted
			// to viewport coordinates to match transform.position.
			xMin = Camera.main.ScreenToViewportPoint(new Vector3(sliderBar.GetScreenRect().xMin - sliderButton.GetScreenRect().width / 2, 0, 0)).x;
			xMax = Camera.main.ScreenToViewportPoint(new Vector3(sliderBar.GetScreenRect().xMax - sliderButton.GetScreenRect().width / 2, 0, 0)).x;
		}else if(direction == directions.vertical){
			Rect inset = sliderButton.pixelInset;
			inset.y = 0;
			sliderButton.pixelInset = inset;
			yMin = Camera.main.ScreenToViewportPoint(new Vector3(0, sliderBar.GetScreenRect().yMin - sliderButton.GetScreenRect().height / 2, 0)).y;
			yMax = Camera.main.ScreenToViewportPoint(new Vector3(0, sliderBar.GetScreenRect().yMax - sliderButton.GetScreenRect().height / 2, 0)).y;
		}
	}
	
	//Moving the button along the bar's x or y axes and calculating the amount
	public virtual void OnMouseDrag () {
		// Only the mouse movement since the last event is applied, since mousePos is updated after
		// each move.
		Vector3 pos = (Input.mousePosition - mousePos);
		pos = Camera.main.ScreenToViewportPoint (pos);
		transform.position = transform.position + pos;
		var newPos = transform.position;
		if(direction == directions.horizontal){
			newPos.x = Mathf.Clamp(newPos.x, xMin, xMax);
			newPos.y = originalY;
		}else if(direction == directions.vertical){
			newPos.y = Mathf.Clamp(newPos.y, yMin, yMax);
			newPos.x = originalX;
		}
		transform.position = newPos;
		mousePos = Input.mousePosition;
		
		var screenRect = sliderBar.GetScreenRect();
		
		var val = 0.0f;
		var range = 0.0f;
		if(direction == directions.horizontal){
			range = screenRect.xMax - screenRect.xMin;
			val = sliderButton.GetScreenRect().center.x - screenRect.xMin;
			// Example: bar from 100 to 300 pixels, button centre at 200, min 0, max 100: val 100
			// over range 200 is 0.5, giving 50.
			currentValue = ((val / range) * (maxValue - minValue)) + minValue;
		}else if(direction == directions.vertical){
			range = screenRect.yMax - screenRect.yMin;
			val = sliderButton.GetScreenRect().center.y - screenRect.yMin;
			currentValue = ((val / range) * (maxValue - minValue)) + minValue;
		}
		
		if(sliderValue != null){
			sliderValue.text = Mathf.Round(currentValue).ToString();
		}
	}
}
