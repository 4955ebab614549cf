using UnityEngine;

// Let Unity know that all the values can be changed within the editor
[System.Serializable]
public class TextArea : MonoBehaviour{
	
	// Public Variables
	public GUITexture textArea;		// Reference to the attached GUI Texture
	public GUIText text;			// Reference to the attached GUI Text
	public Texture defaultTexture;	// Default GUI Texture
	public Texture selectedTexture;	// Selected GUI Texture
	
	// x- and y-buffers properly place the text boundary within the text area
	public float xBuffer;			// The x distance inside of the border of the texture
	public float yBuffer;			// The y distance inside of the border of the texture
	
	// Optional
	public string	initialText;	// Text set inside text area, but not as if typed	
	public bool isEditable = true;	// You can chose not to edit the text (switch to false)
	
	// Private variables
	private	bool tooMuchText;		// Determines if the textArea is full
	private bool isSelected;		// Determines if text area has focus or not
	private float lineWidth;		// Width of the current line		
	
	// Auto-Scaling
	private bool usesAutoScale = false;
	private bool keepAspectRatio;
	private int currentScreenWidth = Screen.width;
	private int currentScreenHeight = Screen.height;
	private int defaultScreenWidth;
	private int defaultScreenHeight;

	public void Awake() {
		// Auto-Scaling checks
		if(textArea.GetComponent(typeof(AutoScaleGUIText)) != null) {
			// Awake copies the AutoScaleGUIText settings so buffers set for the default resolution
			// can be rescaled later.
			defaultScreenWidth = ((AutoScaleGUIText)textArea.GetComponent(typeof(AutoScaleGUIText))).defaultScreenWidth;
			defaultScreenHeight = ((AutoScaleGUIText)textArea.GetComponent(typeof(AutoScaleGUIText))).defaultScreenHeight;
			keepAspectRatio = ((AutoScaleGUIText)textArea.GetComponent(typeof(AutoScaleGUIText))).keepAspectRatio;
			// Starting at the default resolution, not the real one, makes the first Update see a
			// size change and rescale the buffers from the default to the actual screen.
			currentScreenHeight = defaultScreenHeight;
			currentScreenWidth = defaultScreenWidth;
			usesAutoScale = true;
		}
	
		// This chunk of code finds where exactly the text should be printed.  It is important
		//	to note that xBuffer and yBuffer will have to be adjusted depending upon the size
		// 	and location of the text box.
		var startPosition = Camera.main.ScreenToViewportPoint(new Vector3(textArea.GetScreenRect().xMin + xBuffer, 0, 0)).x;
		var height = Camera.main.ScreenToViewportPoint(new Vector3(0, textArea.GetScreenRect().yMax - yBuffer, 0)).y;
		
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
	}
	
	/*	This function is called the decides what is happening on mouse down: ")
			if the text area is the one being selected, we will change the color of the texture
	*/
	public void OnMouseDown() {
		if (isEditable && !isSelected) {
			textArea.texture = selectedTexture;
			isSelected = true;
		}
	}
	
	public void Update() {
	
		// Auto-Scaling
		//	currentScreenWidth will be different than Screen.width if the user has resized the game window
		//	this is to prevent code from being run every frame just to check current resolution						
		if(usesAutoScale && (currentScreenWidth != Screen.width || currentScreenHeight != Screen.height)) {
				
			// If keeping aspect ratio, adjustments for aspect ratio are made 
			// 	based on aspect ratio given in AutoScaleGUIText (defaultScreenWidth & defaultScreenHeight),
			//  the game should scale with any value inputted
			if(keepAspectRatio) {	
				// Float division keeps the fraction, so a 1920 by 1080 default gives about 1.78.
				float aspectRatio = (float)defaultScreenWidth / defaultScreenHeight;	
				int newWidth = 0;
				int newHeight = 0;
				int oldWidth = 0;
				int oldHeight = 0;
				
				// Determines whether or not horizontal or vertical is the longer dimension
				//	and arranges the new window dimensions accordingly
				if(defaultScreenWidth > defaultScreenHeight) {
					// In the wide case, newWidth is the width a screen of this height would need
					// at the default ratio, and newHeight is the height this width would need. A
					// 1280 by 720 window gives 1280 and 720.
					newWidth = (int)(Screen.height * aspectRatio);
					newHeight = (int)(Screen.width / aspectRatio);
					
					oldWidth = (int)(currentScreenHeight * aspectRatio);
					oldHeight = (int)(currentScreenWidth / aspectRatio);
					
				} else {
				
					newWidth = (int)(Screen.height / aspectRatio);
					newHeight = (int)(Screen.width * aspectRatio);
					
					oldWidth = (int)(currentScreenHeight / aspectRatio); 
					oldHeight = (int)(currentScreenWidth * aspectRatio);
				}
				
				// Checks to see which dimension gets hidden instead of adjusted
				if (Screen.width < newWidth) {
					newWidth = Screen.width;
					newHeight = (int)(Screen.width / aspectRatio);
				} else if (Screen.height < newHeight) {
					newHeight = Screen.height;
					newWidth = (int)(Screen.height * aspectRatio);
				}
	
				// Checks to see which dimension gets hidden instead of adjusted
				if (currentScreenWidth < oldWidth) {
					oldWidth = currentScreenWidth;
					oldHeight = (int)(currentScreenWidth / aspectRatio);
				} else if (currentScreenHeight < oldHeight) {
					oldHeight = currentScreenHeight;
					oldWidth = (int)(currentScreenHeight * aspectRatio);
				}
								
				// Conditions to keep border buffer the same when screen is resized 
				xBuffer *= ((float)newWidth / oldWidth);
				yBuffer *= ((float)newHeight / oldHeight);
	
				// Set current screen width and height
				currentScreenWidth = Screen.width;
				currentScreenHeight = Screen.height;
				
			} else {
				// Without a fixed ratio, each axis scales on its own. Going from 800 to 1600 wide
				// doubles xBuffer.
				xBuffer *= ((float)Screen.width / currentScreenWidth);
				yBuffer *= ((float)Screen.height / currentScreenHeight);	
			
				// Setting the current screen width and height
				currentScreenWidth = Screen.width;
				currentScreenHeight = Screen.height;
			}
		}

		// This chunk of code (below) finds where exactly the text should be printed.  It is important
		//	to note that xBuffer and yBuffer will have to be adjusted depending upon the size
		// 	and location of the text box.
		
		//  This has been moved from the awake function to the update function so that the 
		//  text will stay in the correct position even if the screen is resized
		var startPosition = Camera.main.ScreenToViewportPoint(new Vector3(textArea.GetScreenRect().xMin + xBuffer, 0, 0)).x;
		var height = Camera.main.ScreenToViewportPoint(new Vector3(0, textArea.GetScreenRect().yMax - yBuffer, 0)).y;
		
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
			if (Input.GetMouseButton(0) && !textArea.HitTest(Input.mousePosition)) {
				isSelected = false;
				textArea.texture = defaultTexture;
			}
			
			// Add the next character if there is still room in the text area
			foreach (char letter in Input.inputString) {
				// Backspace code
				if(letter == '\b') {
					if(text.text.Length != 0) {
						text.text = text.text.Substring(0, text.text.Length - 1);
						tooMuchText = false;
					}
					break;
				}    
				// Enter never adds a newline to the text; it only logs the text and ends this
				// frame's input.
				if(letter == '\n' || letter == '\r') {
						print("User entered text: " + text.text);
					break;
				}
				
				// Regular text entry after backspace and 'enter' have been handled
				if(!tooMuchText) {
					// While the first line still fits, each character is appended and the line
					// width is recorded for the wrap test below.
					if (text.GetScreenRect().width < (textArea.GetScreenRect().width - xBuffer * 2)) {
						text.text	+= letter;
						lineWidth	 = text.GetScreenRect().width;
					} else if (text.GetScreenRect().height < (textArea.GetScreenRect().height - yBuffer * 2)) {
						text.text	+= letter;
						// The width grows past the recorded line width only when the newest line
						// is too long. The last word is moved after a space, or the last two
						// characters are moved when the text has no space.
						if (text.GetScreenRect().width > lineWidth) {
							if(text.text.LastIndexOf("\n") > 0) {
								// This checks whether the text after the last newline has any
								// space to break at.
								if(text.text.Substring(text.text.LastIndexOf("\n") + 2).IndexOf(" ") < 0) {
									text.text = text.text.Substring(0, text.text.Length - 2) + "\n" + text.text.Substring(text.text.Length - 2);
								}else if (text.text.LastIndexOf(" ") >= 0) {
									text.text = text.text.Substring(0, text.text.LastIndexOf(" ")) + "\n" + text.text.Substring(text.text.LastIndexOf(" ") + 1);
								}
							} else if (text.text.LastIndexOf(" ") >= 0) {
								text.text = text.text.Substring(0, text.text.LastIndexOf(" ")) + "\n" + text.text.Substring(text.text.LastIndexOf(" ") + 1);
							} else {
								text.text = text.text.Substring(0, text.text.Length - 2) + "\n" + text.text.Substring(text.text.Length - 2);
							}
						}
						// If wrapping added a line that overflows the height, that last line is
						// dropped and typing stays blocked until a backspace.
						if (text.GetScreenRect().height > (textArea.GetScreenRect().height - yBuffer * 2) && text.text.IndexOf("\n") > 0) {
							text.text = text.text.Substring(0, text.text.LastIndexOf("\n"));
							tooMuchText = true;
							break;
						}
					}
				}
			}
		}
	}
	
	// This function is called whenever you want to enter text into the text area.  It is a public function,
	// 	so the data can be entered into the script from elsewhere.
	// The string passed to text is what is deposited in the text area
	public void EnterText(string initialText) {
		// Any existing text is replaced. The same wrap rules apply, but backspace and enter are
		// not special here, and the area is not marked as full.
		text.text = string.Empty;
		foreach (char letter in initialText) {
			if (text.GetScreenRect().width < (textArea.GetScreenRect().width - xBuffer * 2)) {
				text.text	+= letter;
				lineWidth	 = text.GetScreenRect().width;
			} else if (text.GetScreenRect().height < (textArea.GetScreenRect().height - yBuffer * 2)) {
				text.text	+= letter;
				if (text.GetScreenRect().width > lineWidth) {
					if(text.text.LastIndexOf("\n") > 0) {
						if(text.text.Substring(text.text.LastIndexOf("\n") + 2).IndexOf(" ") < 0) {
							text.text = text.text.Substring(0, text.text.Length - 2) + "\n" + text.text.Substring(text.text.Length - 2);
						}else if (text.text.LastIndexOf(" ") >= 0) {
							text.text = text.text.Substring(0, text.text.LastIndexOf(" ")) + "\n" + text.text.Substring(text.text.LastIndexOf(" ") + 1);
						}
					} else if (text.text.LastIndexOf(" ") >= 0) {
						text.text = text.text.Substring(0, text.text.LastIndexOf(" ")) + "\n" + text.text.Substring(text.text.LastIndexOf(" ") + 1);
					} else {
						text.text = text.text.Substring(0, text.text.Length - 2) + "\n" + text.text.Substring(text.text.Length - 2);
					}
				}
				if (text.GetScreenRect().height > (textArea.GetScreenRect().height - yBuffer * 2) && text.text.IndexOf("\n") > 0) {
					text.text = text.text.Substring(0, text.text.LastIndexOf("\n"));
					break;
				}
			}
		}
	}
}
