using UnityEngine;

// Script to let Unity know that these values can be changed in the editor
[System.Serializable]
public class WeaponHandler : MonoBehaviour {
	
	// weaponGUITextures are the gui textures to render
	public GUITexture[] weaponGUITextures;
	
	// textures on these gui textures
	public Texture[] defaultTextures;	// Not selected
	public Texture[] selectedTextures;	// Selected / active
	private int weaponNumber;			// Active weapon texture

	// On initialization, run the following
	public void Start () {
		// The first weapon starts highlighted because weaponNumber starts at 0.
		if (weaponGUITextures != null && defaultTextures != null && selectedTextures != null) weaponGUITextures[0].texture = selectedTextures[0];
	}

	// Called every frame
	public void Update () {
		if(Input.GetAxis("Mouse ScrollWheel") != 0) {
			if (Input.GetAxis("Mouse ScrollWheel") > 0) {
				// Scrolling up selects the previous weapon and wraps from the first weapon to the
				// last.
				weaponNumber--;
				if(weaponNumber < 0) weaponNumber = weaponGUITextures.Length-1;
			}
			if(Input.GetAxis("Mouse ScrollWheel") < 0) {
				// Scrolling down selects the next weapon and wraps from the last weapon to the
				// first.
				weaponNumber++;
				if(weaponNumber > weaponGUITextures.Length-1) weaponNumber = 0;
			}
			// Both texture arrays must be at least as long as weaponGUITextures, because they are
			// indexed by the same position.
			for (var i=0; i<weaponGUITextures.Length;i++) weaponGUITextures[i].texture = defaultTextures[i];
			weaponGUITextures[weaponNumber].texture = selectedTextures[weaponNumber];
		}
		// This fires every frame while the button is held, not once per click.
		if (Input.GetMouseButton(0)) print("Firing weapon: " + weaponNumber);
	}
}
