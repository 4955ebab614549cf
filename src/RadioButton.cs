/*
 * Acts as one button of a radio group drawn with a GUITexture. Releasing the mouse over it clears
 * selected on every GameObject in otherOptions, restores their default textures, marks this one
 * selected and sends its message string to the receiver's Message method. A button that starts
 * selected sends its message in Start, so the receiver begins with that option.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class RadioButton : MonoBehaviour {
	public Texture defaultTexture;
	public Texture hoverTexture;
	public Texture clickedTexture;
	public GameObject receiver;
	public string message = string.Empty;
	public GameObject[] otherOptions;

	public bool selected;
	
	private GUITexture thisGUITexture;
	
	public virtual void Start () {
		thisGUITexture = GetComponent(typeof(GUITexture)) as GUITexture;
		if(selected){
			thisGUITexture.texture = hoverTexture;
			if(receiver)
				receiver.SendMessage("Message", message);
		}
	}

	public virtual void OnMouseEnter () {
		thisGUITexture.texture = hoverTexture;
	}

	public virtual void OnMouseExit () {
		// A selected button keeps the hover texture as its selected look.
		if(!selected)
			thisGUITexture.texture = defaultTexture;
	}

	public virtual void OnMouseDown () {
		thisGUITexture.texture = clickedTexture;
	}

	public virtual void OnMouseUp () {
		// A release off the button selects nothing.
		if(!thisGUITexture.HitTest(Input.mousePosition))
			return;
		ResetButtons();
		selected = true;
		thisGUITexture.texture = hoverTexture;
		if(receiver)
			receiver.SendMessage("Message", message);
	}
	
	public virtual void ResetButtons () {
		for(int i=0; i<otherOptions.Length; i++){
			(otherOptions[i].GetComponent(typeof(RadioButton)) as RadioButton).selected = false;
			(otherOptions[i].GetComponent(typeof(GUITexture)) as GUITexture).texture = (otherOptions[i].GetComponent(typeof(RadioButton)) as RadioButton).defaultTexture;
		}
	}
}
