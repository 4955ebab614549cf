using UnityEngine;

/// <summary>
/// Messages are compared exactly. "Back" needs a MainMenuController component on
/// mainMenuController.
/// </summary>
[System.Serializable]
public class Multiplayer : MonoBehaviour {
	//Declare the GameObject that acts as the Main Menu Controller
	public GameObject mainMenuController;
	
	//Messages the MainMenu Controller
	public virtual void Message(string value){
		//Message the Join Game
		if(value == "Join")
			JoinGame();
		
		//Message the Host Game
		else if(value == "Host")
			HostGame();
		
		//Messages Back
		else if(value == "Back")
			(mainMenuController.GetComponent(typeof(MainMenuController)) as MainMenuController).MainMenu();
		
		//Catches Errors
		else
			print("ERROR: The message: " + value + " is not recognized.  See the Message function in Multiplayer.js");
	}
	
	//Code for Join Game
	public virtual void JoinGame(){
		print("Complete this method in Multiplayer.js");
	}
	
	//Code for Host Game
	public virtual void HostGame(){
		print("Complete this method in Multiplayer.js");
	}
}
