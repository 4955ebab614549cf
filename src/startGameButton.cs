using UnityEngine;

/// <summary>
/// The classic page's start button; the menu scripts turn it on and off with the page.
/// </summary>
public class startGameButton : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				Application.LoadLevel ("Game");
			}  
		}
	}
}
