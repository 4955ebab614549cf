using UnityEngine;

public class boardSizeMenu : MonoBehaviour {
	public GameObject[] boardSizeButtons;
	// Use this for initialization
	void Start () {
		boardSizeButtons = GameObject.FindGameObjectsWithTag("boardSize");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0) && 
	   		guiTexture.HitTest(Input.mousePosition))
		{
			// Shows every object tagged boardSize while the mouse is held on this control.
			for(int i = 0; i <= boardSizeButtons.Length-1; i++){
				boardSizeButtons[i].guiTexture.enabled = true;
			}
		}
	}
}
