using UnityEngine;

// Let Unity know that all the values can be changed within the editor
[System.Serializable]
public class TextBox : MonoBehaviour {
	
	// Public Variables
	public GUITexture textBox;		// Reference to the attached GUI Texture
	public GUIText text;			// Reference to the attached GUI Text
	public Texture defaultTexture;	// Default GUI Texture
	public Texture selectedTexture;	// Selected GUI Texture
	public int endBuffer;			// The x distance inside of the border of the texture

	
	// Optional
	public bool isEditable = true;	// You can chose not to edit the text (switch to false)
	public string initialText = string.Empty;	// Text set inside text box, but not as if typed	
	
	// Private variables
	private bool isSelected;		// Determines if text area has focus or not
	/// <summary>
	/// visibleText is always an ending of fullText that is short enough to fit inside the box.
	/// </summary>
	private string visibleText = string.Empty;		//	Visible ending of text inside box
	private string fullText = string.Empty;		//	Full text entered

	public void Awake () {
	
		// This chunk of code finds where exactly the text should be printed.  It is important
		//	to note that endBuffer will have to be adjusted depending upon the size
		// 	and location of the text box.
		var startPosition = Camera.main.ScreenToViewportPoint(new Vector3(textBox.GetScreenRect().xMin + endBuffer, 0, 0)).x;   
		// The text is centred vertically by placing its top half its own height above the box
		// centre.
		var height = Camera.main.ScreenToViewportPoint(new Vector3(0, textBox.GetScreenRect().center.y + text.GetScreenRect().height / 2, 0)).y;
		
		// Now we wish to put the Text on that location.  We cannot do all of these things in one line because the 
		// 	the position is a vector.  Therefore only the x variable of the vector should be changed.
		// So, we set a temporary variable on the x to that start position and move it.
		Vector3 position = text.gameObject.transform.position;
			// Here you see the temporary variable being set to the text's current position
		position.x = startPosition;
		text.gameObject.transform.position = position;
		
		// Just as above, the height is changed.
		position = text.gameObject.transform.position;
		position.y = height;
		text.gameObject.transform.position = position;
		
		// Printing an Optional string
		if (initialText != string.Empty) EnterText(initialText);
		else {
			visibleText = text.text;
			fullText = text.text;
		}
	}
	
	/*	This function is called the decides what is happening on mouse down: ")
			if the text area is the one being selected, we will change the color of the texture
	*/
	public void OnMouseDown () {
		if (isEditable && !isSelected) {
			textBox.texture = selectedTexture;
			isSelected = true;
		}
	}
	
	public void Update () {
		
		//  This has been moved from the awake function to the update function so that the 
		//  text will stay in the correct position even if the screen is resized
		var startPosition = Camera.main.ScreenToViewportPoint(new Vector3(textBox.GetScreenRect().xMin + endBuffer, 0, 0)).x;   
		var height = Camera.main.ScreenToViewportPoint(new Vector3(0, textBox.GetScreenRect().center.y + text.GetScreenRect().height / 2, 0)).y;
		
		// Now we wish to put the Text on that location.  We cannot do all of these things in one line because the 
		// 	the position is a vector.  Therefore only the x variable of the vector should be changed.
		// So, we set a temporary variable on the x to that start position and move it.
		Vector3 position = text.gameObject.transform.position;
			// Here you see the temporary variable being set to the text's current position
		position.x = startPosition;
		text.gameObject.transform.position = position;
		
		// Just as above, the height is changed.
		position = text.gameObject.transform.position;
		position.y = height;
		text.gameObject.transform.position = position;

		
		if (isSelected) {
			// Check to see if the text field has been deselected
			if (Input.GetMouseButton(0) && !textBox.HitTest(Input.mousePosition)) {
				isSelected		= false;
				textBox.texture = defaultTexture;
			}
			
			// Add the next character if there is still room in the text area
			foreach (char letter in Input.inputString) {
				if(letter == '\b') {
					if(text.text.Length != 0) {
						// Backspace shortens both strings. If hidden characters remain, the one
						// just before the visible part is brought back. With full text "abcdef"
						// and visible "def", this gives "abcde" and "cde".
						visibleText = visibleText.Substring(0, visibleText.Length - 1);
						
						if (fullText.Length - 1 >= 0)
							fullText = fullText.Substring(0, fullText.Length - 1);
						
						if (fullText.Length > visibleText.Length && fullText.Length - visibleText.Length - 1 >= 0)
							visibleText = fullText[fullText.Length - visibleText.Length - 1] + visibleText;
						text.text = visibleText;		
					}
					// A backspace or enter ends the input for this frame.
					break;
				} else if(letter == '\n' || letter == '\r') {
						print("User entered text: " + fullText);
					break;
				}  
				
				////////Text Handling if 'Backspace' or 'Carriage Return' are not presed!/////////////
				if (text.GetScreenRect().width < (textBox.GetScreenRect().width - endBuffer * 2)) {
					fullText	+= letter;
					visibleText	+= letter;
					text.text 	 = visibleText;
				} else {
					fullText	+= letter; 
					visibleText	+= letter;
					// When the box is full, the text scrolls: the first visible character is
					// dropped, then more are dropped until the text fits again.
					visibleText	 = visibleText.Substring(1, visibleText.Length - 1);
					text.text	 = visibleText;

					while((text.GetScreenRect().width) > (textBox.GetScreenRect().width - endBuffer * 2)){
						visibleText = visibleText.Substring(1, visibleText.Length - 1);
						text.text 	= visibleText;
					}	
				}
			}
		}
	}
	
	// This function is called whenever you want to enter text into the text area.  It is a public function,
	// 	so the data can be entered into the script from elsewhere.
	// The string passed to text is what is deposited in the text area
	public void EnterText (string Text) {
		// The passed string replaces what the box held.
		text.text = string.Empty;
		visibleText = fullText = string.Empty;
		foreach (char letter in Text) {
			if(letter == '\b') {
				if(text.text.Length != 0) {
					visibleText = visibleText.Substring(0, visibleText.Length - 1);
						
					if (fullText.Length - 1 >= 0)
						fullText = fullText.Substring(0, fullText.Length - 1);
					
					if (fullText.Length > visibleText.Length && fullText.Length - visibleText.Length - 1 >= 0)
						visibleText = fullText[fullText.Length - visibleText.Length - 1] + visibleText;
					text.text = visibleText;
				}
				// A backspace stops the rest of the passed string from being entered.
				break;
			} else if(letter == '\n' || letter == '\r') {
				print("User entered text: " + fullText);
				break;
			}
			// Unlike typing, this fit test uses the full box width without endBuffer.
			if (text.GetScreenRect().width < textBox.GetScreenRect().width) {
					fullText	+= letter;
					visibleText	+= letter;
					text.text 	 = visibleText;
			} else {
				fullText	+= letter; 
				visibleText	+= letter;
				visibleText	 = visibleText.Substring(1, visibleText.Length - 1);
				text.text	 = visibleText;

				while((text.GetScreenRect().width) > (textBox.GetScreenRect().width)){
					visibleText = visibleText.Substring(1, visibleText.Length - 1);
					text.text 	= visibleText;
				}			
			}
		}
	}
}
