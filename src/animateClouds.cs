/*
 * Sends two endless streams of cloud copies across the parent in opposite directions. Start runs
 * one coroutine per stream, and each coroutine clones its template at a random height, shows its
 * GUITexture, tweens it across in 3 seconds, then destroys it, until playAnim is false.
 */
using UnityEngine;
using System.Collections;

public class animateClouds : MonoBehaviour {

	public bool playAnim;
	
	public GameObject origCloud1, origCloud2;
	GameObject cloud1, cloud2;
	
	// Use this for initialization
	void Start () {
		playAnim = true;
		
		StartCoroutine(Animate1());
		StartCoroutine(Animate2());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Animate1(){
		
		while(playAnim){
		
			float yPos = Random.Range(0.7633694f,0.8930925f);
			
			cloud1 = Instantiate(origCloud1,new Vector3(-.46f,yPos,0f),Quaternion.identity) as GameObject;
			cloud1.guiTexture.enabled = true;
			cloud1.transform.parent = transform.parent;	
			iTween.MoveTo(cloud1, iTween.Hash("x",1.46f ,"easeType", "linear", "time", 3f));
			
			// The wait equals the tween time, so each clone is destroyed when its move ends and
			// the next one spawns.
			yield return new WaitForSeconds(3f);
			Destroy(cloud1);
		}
		yield return new WaitForSeconds(0f);
	}
	
	IEnumerator Animate2(){
		
		while(playAnim){
			
			float yPos = Random.Range(0.5338905f,0.5622757f);
			
			cloud2 = Instantiate(origCloud2,new Vector3(1.46f,yPos,0f),Quaternion.identity) as GameObject;
			cloud2.guiTexture.enabled = true;
			cloud2.transform.parent = transform.parent;		
			iTween.MoveTo(cloud2, iTween.Hash("x",-.46f ,"easeType", "linear", "time", 3f));
			
			yield return new WaitForSeconds(3f);
			Destroy(cloud2);
		}
		yield return new WaitForSeconds(0f);
	}
}
