/*
 * Receives string messages and applies them to screen resolution, anti-aliasing, quality level or
 * vsync, or returns to the main menu through the controller's MainMenu.
 */
using UnityEngine;

[System.Serializable]
public class Options : MonoBehaviour {
	public GameObject mainMenuController;

	//Messages the script
	public virtual void Message(string value){
		//Resolution Message
		if(value.Contains(",")){
			// A comma marks a resolution and is tested first: "1920,1080" splits into width 1920
			// and height 1080, and ChangeResolution keeps the current fullscreen flag.
			string width = value.Substring(0, value.IndexOf(","));
			string height = value.Substring(value.IndexOf(",")+1, value.Length - value.IndexOf(",") - 1);
			int intWidth = int.Parse(width);
			int intHeight = int.Parse(height);
			ChangeResolution(intWidth, intHeight);
		}
		
		//AntiAliasing
		else if(value.Contains("x")){
			// Only the first character is read, so "4x" sets anti-aliasing to 4.
			string amount = value.Substring(0, 1);
			int intAmount = int.Parse(amount);
			AntiAliasing(intAmount);
		}
		
		//Quality
		else if(value == "Low")
			QualitySettings.SetQualityLevel (1, true);
		else if(value == "Medium")
			QualitySettings.SetQualityLevel (2, true);
		else if(value == "High")
			QualitySettings.SetQualityLevel (3, true);
		else if(value == "Ultra")
			QualitySettings.SetQualityLevel (4, true);
		
		//VSync
		else if(value == "On")
			QualitySettings.vSyncCount = 1;
		else if(value == "Off")
			QualitySettings.vSyncCount = 0;

		//Back
		else if(value == "Back")
			(mainMenuController.GetComponent(typeof(MainMenuController)) as MainMenuController).MainMenu();

		//Catches Errors
		else
			print("ERROR: The message: " + value + " is not recognized.  See the Message function in Options.js");
	}
	
	//Code for Resolutions
	public virtual void ChangeResolution(int width, int height){
		bool fullscreen = Screen.fullScreen;
		Screen.SetResolution (width, height, fullscreen);
	}
	
	//Code for AntiAliasing
	public virtual void AntiAliasing(int amount){
		QualitySettings.antiAliasing = amount;
	}
}
