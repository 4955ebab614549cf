/*
 * On first launch stores FirstStart and sets ThemeSet to 3. Each frame it pulses the GUITexture
 * alpha, changing it only while the ping-pong value is above 0.5.
 */
using UnityEngine;

public class animatePumpkin : MonoBehaviour {
	
	private float alphaValue;
	
	// Use this for initialization
	void Start () {
		
		
		if(!PlayerPrefs.HasKey("FirstStart")){
			
			Debug.Log("First Start");
			
			PlayerPrefs.SetInt("FirstStart", 1);
			PlayerPrefs.SetInt("ThemeSet", 3);
		}
	}
		
		// Update is called once per frame
	void Update () {
		Color co= guiTexture.color;
		
		alphaValue = Mathf.PingPong(Time.time-0.2f, 0.8f);
		
		
		if(alphaValue > 0.5f){
		co.a = alphaValue;
		}
		
		guiTexture.color = co; 
		
	}
	
	
}
