using UnityEngine;

/// <summary>
/// Shows the first mode symbol when the high-score screen loads.
/// </summary>
public class highscoresymbol : MonoBehaviour {

	void Start () {
		GameObject.Find("lastHighscore").GetComponent<nextHighscore>().setSymbolFirst();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
