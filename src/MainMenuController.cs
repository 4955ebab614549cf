using UnityEngine;

[System.Serializable]
public class MainMenuController : MonoBehaviour {
	/// <summary>
	/// All four groups must be assigned, because every screen change deactivates each one.
	/// </summary>
	public GameObject mainMenuElements;
	public GameObject singleplayerElements;
	public GameObject multiplayerElements;
	public GameObject optionsElements;

	//Messages the script
	public virtual void Message(string value){
		//Message MainMenu
		if(value == "Main Menu")
			MainMenu();
		
		//Singleplayer
		else if(value == "Singleplayer")
			Singleplayer();
		
		//Multiplayer
		else if(value == "Multiplayer")
			Multiplayer();
		
		//Options
		else if(value == "Options")
			Options();

		//Quit Game
		else if(value == "Quit")
			Quit();

		//Catches Errors
		else
			print("ERROR: The message: " + value + " is not recognized.  See the Message function in MainMenu.js");
	}
	
	//Displays the Main Menu
	public virtual void MainMenu(){
		// Disable runs first so only the requested group is left active, whichever screen was
		// showing.
		Disable();
		mainMenuElements.SetActive (true);
	}
	
	//Displays the Singleplayer Menu
	public virtual void Singleplayer(){
		Disable();
		singleplayerElements.SetActive (true);
	}

	//Displays the Multiplayer Menu
	public virtual void Multiplayer(){
		Disable();
		multiplayerElements.SetActive (true);
	}

	//Displays the Options Menu
	public virtual void Options(){
		Disable();
		optionsElements.SetActive (true);
	}
	
	//Quits the Game
	public virtual void Quit(){
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	
	//Disables everything
	public virtual void Disable () {
		// Hides every group. A message that matches nothing in Message only prints, so the current
		// screen stays.
		mainMenuElements.SetActive (false);
		singleplayerElements.SetActive (false);
		multiplayerElements.SetActive (false);
		optionsElements.SetActive (false);
	}
}
