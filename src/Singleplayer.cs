using UnityEngine;

/// <summary>
/// Messages are compared exactly. "Back" needs a MainMenuController component on
/// mainMenuController.
/// </summary>
[System.Serializable]
public class Singleplayer : MonoBehaviour {
	//Declare the GameObject that acts as the Main Menu Controller
	public GameObject mainMenuController;
	
	//Messages the MainMenu Controller
	public virtual void Message(string value){
		//Message New Game
		if(value == "New")
			NewGame();
		
		//Message Load Game
		else if(value == "Load")
			LoadGame();
		
		//Messages Back
		else if(value == "Back")
			(mainMenuController.GetComponent(typeof(MainMenuController)) as MainMenuController).MainMenu();
		
		//Catches Errors
		else
			print("ERROR: The message: " + value + " is not recognized.  See the Message function in Singleplayer.js");
	}
	
	//Code for New Game
	public virtual void NewGame(){
		print("Complete this method in Singleplayer.js");
	}
	
	//Code for Load Game
	public virtual void LoadGame(){
		print("Complete this method in Singleplayer.js");
	}
}
