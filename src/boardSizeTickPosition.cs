/*
 * Places the board-size tick on the saved width's column when the scene starts, and saves default
 * counts when none are stored.
 */
using UnityEngine;

public class boardSizeTickPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // posAdd describes the position when using a different canvas
		float pos2x3 = 0.169354f;
		float pos3x4 = 0.3687459f;
		float pos4x5 = 0.5660909f;
		float pos5x6 = 0.7621318f;
		float pos6x7 = 0.959612f;
		float posY = 0.6590663f;
		float posAdd = 0;
        // Width 4 is used when nothing is saved, matching the 4 and 5 written below.
        int amountCardsX = 4;

        if (backButton.currentPage == 2)
        {
            posAdd = 0;
        }
        else
        {
            // The classic page sits at x -1 unless it was current at load, as backButton.Start
            // places it, so the tick is shifted by the same -1: width 3 on page 1 gives 0.3687459
            // - 1 = -0.6312541.
            posAdd = -1;
        }

        if (PlayerPrefs.HasKey("amountCardsX"))
        {
            amountCardsX = PlayerPrefs.GetInt("amountCardsX");
        }
        else
        {
            PlayerPrefs.SetInt("amountCardsX", 4);
            PlayerPrefs.SetInt("amountCardsZ", 5);
        }
		
		// Widths outside 2 to 6 leave the tick where the scene put it; otherwise y is set to posY.
		if(amountCardsX == 2){
			gameObject.transform.position = new Vector3(pos2x3 + posAdd,
				                                            posY,
				                                            gameObject.transform.position.z);
		}
		if(amountCardsX == 3){
			gameObject.transform.position = new Vector3(pos3x4 + posAdd,
				                                            posY,
				                                            gameObject.transform.position.z);
		}
		if(amountCardsX == 4){
			gameObject.transform.position = new Vector3(pos4x5 + posAdd,
				                                            posY,
				                                            gameObject.transform.position.z);
		}
		if(amountCardsX == 5){
			gameObject.transform.position = new Vector3(pos5x6 + posAdd,
				                                            posY,
				                                            gameObject.transform.position.z);
		}
		if(amountCardsX == 6){
			gameObject.transform.position = new Vector3(pos6x7 + posAdd,
				                                            posY,
				                                            gameObject.transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
