/*
 * Scales this object's GUIText font to the screen and shifts the text vertically by aspect ratio.
 * Update recomputes sizes only when the screen dimensions differ from the cached
 * oldWidth/oldHeight, and OnGUI then applies fontSize and picks a pixel offset from the latest
 * aspect.
 */
using UnityEngine;

public class Text : MonoBehaviour {

	public float oldWidth,oldHeight;
	public Rect rect;
	public float aspect,yOffset;
	public float fontSize=16;
	public float Ratio=20;
	
	private const float ResX = 600f;
	private const float ResY = 800f;

	void Update () {
		aspect = (float)Screen.width/Screen.height;
		
		if(oldWidth!=Screen.width || oldHeight!=Screen.height){
			oldWidth = Screen.width;
			oldHeight = Screen.height;
			
			// Example: on 480x800 the smaller side, 480, divided by Ratio 20 gives fontSize 24;
			// OnGUI truncates it to an int.
			fontSize= Mathf.Min(Screen.width,Screen.height)/Ratio;
			rect = ResizeGUI (new Rect (0, 0, 200, 200));
						
		}
	}

	void OnGUI () {
		
		guiText.fontSize = (int)fontSize;
		
		// Each range is open at both ends, so an aspect exactly on a bound gets offset 0.
		if (aspect>0.74f && aspect<0.76f){
			yOffset = 6;
		}
		else if(aspect>0.61f && aspect<0.63f){
			yOffset = 2;
		}
		else if(aspect>0.65f && aspect<0.67f){
			yOffset = 2.7f;
		}
		else if(aspect>0.55f && aspect<0.57f){
			yOffset = -0.55f;
		}
		else {
			yOffset = 0;
		}
		
		guiText.pixelOffset = new Vector2(0,yOffset);

	}

	
	/// <summary>
	/// Maps a rect from the 600x800 reference layout to the screen, e.g. width 200 becomes 400 on a
	/// 1200-wide screen.
	/// </summary>
	private Rect ResizeGUI(Rect _rect)
	{
		
		float FinalRectWidth = _rect.width / ResX * Screen.width;
		float FinalRectHeight = _rect.height / ResY * Screen.height;
		float FinalRectX = _rect.x / ResX * Screen.width;
		float FinalRectY = _rect.y / ResY * Screen.height;
		
		
		return new Rect (FinalRectX, FinalRectY, FinalRectWidth, FinalRectHeight);
	}

}
