/*
 * Shows health as a green GUITexture bar whose pixel-inset width is the red bar's width scaled by
 * health over maxHealth, so the red bar acts as the full-length background. Start caches both
 * GUITextures, which SetHealth and Update rely on, then applies the starting health and runs a
 * timed sequence. Update redoes the sizing after a screen size change and keeps the green bar's x
 * aligned with the red one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthBar : MonoBehaviour {
	public GameObject redHealthBar;
	public GameObject greenHealthBar;
	public float maxHealth;
	public float currentHealth;
	private int currentScreenWidth;
	private int currentScreenHeight;
	private GUITexture greenGUITexture;
	private GUITexture redGUITexture;


	public IEnumerator Start(){
		
		currentScreenWidth = Screen.width;
		currentScreenHeight = Screen.height;
		
		greenGUITexture = greenHealthBar.GetComponent(typeof(GUITexture)) as GUITexture;
		redGUITexture = redHealthBar.GetComponent(typeof(GUITexture)) as GUITexture;
		// Casting truncates, so a currentHealth of 72.9 is drawn as 72.
		SetHealth((int)currentHealth);
		
		//Just for demonstration purposes.
		//These would be called by another script when appropriate
        yield return new WaitForSeconds (5.0F);
		SetHealth(90);
        yield return new WaitForSeconds (1.0F);
		SetHealth(80);
        yield return new WaitForSeconds (1.0F);
		SetHealth(70);
        yield return new WaitForSeconds (1.0F);
		SetHealth(60);
	}
	
	public void Update(){
		if(currentScreenWidth != Screen.width || currentScreenHeight != Screen.height){
			SetHealth((int)currentHealth);
			currentScreenWidth = Screen.width;
			currentScreenHeight = Screen.height;
		}
		
		// Offsets of one pixel or less are left alone.
		if(Mathf.Abs(greenGUITexture.pixelInset.x - redGUITexture.pixelInset.x) <= 1){
		}else{
			Rect inset = greenGUITexture.pixelInset;
			inset.x = redGUITexture.pixelInset.x;
			greenGUITexture.pixelInset = inset;
		}
	}
	
	public void SetHealth(int health){
		float barSize;

		if(health <= maxHealth){
			// With maxHealth 100 and health 60 this gives 1 - 40/100 = 0.6, a green bar 60% as
			// wide as the red one.
			barSize = 1f - ((maxHealth - health)/maxHealth);
			Rect inset = greenGUITexture.pixelInset;
			inset.width = redGUITexture.pixelInset.width * barSize;
			greenGUITexture.pixelInset = inset;
		}else if(health > maxHealth){
			barSize = 1f + Mathf.Abs((maxHealth - health)/maxHealth);
			Rect inset = greenGUITexture.pixelInset;
			inset.width = redGUITexture.pixelInset.width * barSize;
			greenGUITexture.pixelInset = inset;
		}
		currentHealth = health;
	}
}
