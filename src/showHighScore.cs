/*
 * Writes the stored score list for a game mode into this object's GUIText, ranked from 1, and
 * shows a star image per row chosen by cardSelection.getStars.
 */
using UnityEngine;

public class showHighScore : MonoBehaviour {
	
	#region Fields
	/// <summary>
	/// Only the mode shown at Start; ShowHighScore's parameter of the same name hides this field.
	/// </summary>
	public int gameMode = 2;
	public Texture stars1, stars2, stars3;
	private int stars;
	#endregion

	#region Methods
	// Use this for initialization
	void Start () {
		ShowHighScore(gameMode);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowHighScore(int gameMode){
		int[] highscore;
		
		// Each mode's list sits under "Scores" plus the mode number, for example Scores3.
		highscore = PlayerPrefsX.GetIntArray("Scores" + gameMode);
		string highscoreText = string.Empty;
		
		if (highscore.Length > 0) {
			for(int i = 0; i < highscore.Length; i++)
			{	
				// Row i uses highscore_stars(i+1), so a list needs that many star objects; 0 stars
				// hides the row's image and 1 to 3 pick its texture.
				highscoreText += (i + 1) + "... " + highscore[i] + "\n";
				stars = cardSelection.getStars (highscore[i], gameMode);
				
				if (stars > 0)
				{
					GameObject.Find ("highscore_stars"+(i+1)).guiTexture.enabled = true;
				}
				if (stars == 1)
				{
					GameObject.Find ("highscore_stars"+(i+1)).guiTexture.texture = stars1;
				}
				if (stars == 2)
				{
					GameObject.Find ("highscore_stars"+(i+1)).guiTexture.texture = stars2;
				}
				if (stars == 3)
				{
					GameObject.Find ("highscore_stars"+(i+1)).guiTexture.texture = stars3;
				}
				if (stars == 0)
				{
					GameObject.Find ("highscore_stars"+(i+1)).guiTexture.enabled = false;
				}
			}
		} else {
			// With no saved list, shows five zero rows and hides all five star images.
			highscoreText = "1... 0\n2... 0\n3... 0\n4... 0\n5... 0";
			for (int i = 1; i <= 5; i++) {
				GameObject.Find ("highscore_stars"+i).guiTexture.enabled = false;
			}
		}
		guiText.text = highscoreText;
	}
	#endregion
}
