using UnityEngine;

/// <summary>
/// Loads scenes by name, "MainMenu" and "HUD_Pause". Both must be in the build's scene list.
/// </summary>
[System.Serializable]
public class OtherElements : MonoBehaviour {
	//Messages the Interface Controller
	public virtual void Message(string value) {
		//Messages the MainMenu
		if(value == "MainMenu")
			Application.LoadLevel("MainMenu");
		//Messages the HUD Pause
		else if(value == "HUDPause")
			Application.LoadLevel("HUD_Pause");
		
		//Catch Error Handlers
		else
			print("ERROR: The message: " + value +" is not recognized.  See the Message function in OtherElements.js");
	}
}
