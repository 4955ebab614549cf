using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks by shrinking, then restoring, the eyelid scale and position, with random pauses between
/// blinks.
/// </summary>
public class animateBeaverEyes : MonoBehaviour {
	
	public float blinkDuration;
	private bool isAnim;
	private float eyelidpos;
	
	// Use this for initialization
	void Start () {
		
		// The starting height is stored once, so each blink returns to it even if the eyelid has
		// moved.
		eyelidpos=transform.position.y;
		
		isAnim=true;
		
		StartCoroutine(Animate());
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	IEnumerator Animate(){
		
			while(isAnim){
				
				
			// Waits a random 2 to 4 seconds between blinks so the blinking does not look regular.
			blinkDuration = Random.Range(2f,4f);
			
			
			iTween.ScaleTo(gameObject, iTween.Hash("x",0f,"y",0f, "easeType", "linear", "time", 0.1f));
			iTween.MoveTo(gameObject, iTween.Hash("x",0.8361336f ,"y",eyelidpos ,"easeType", "linear", "time", 0.1f));
			yield return new WaitForSeconds (0.1f);
			
				
			    iTween.ScaleTo(gameObject, iTween.Hash("x",0f,"y",-0.2f, "easeType", "linear", "time", 0.1f));
			    iTween.MoveTo(gameObject, iTween.Hash("x",0.8361336f ,"y",eyelidpos + 0.0844226 , "easeType", "linear", "time", 0.1f));
			    yield return new WaitForSeconds (blinkDuration);
				
				
		}
		
		yield return null;
		
		}
		
	/// <summary>
	/// Starts or stops blinking; with anim true the running loop is replaced, so only one blinks.
	/// </summary>
	public void Anim (bool anim) {
		isAnim = anim;
		if(anim){
			StopAllCoroutines();
		}
		StartCoroutine(Animate());
	}
	
	
}
