using UnityEngine;

/// <summary>
/// The card input on "CardControl"; pauseButton turns it off while the game is paused.
/// </summary>
public class cardSelection : MonoBehaviour {
	
	/// <summary>
	/// Stars for a score on the board of mode m, m x (m+1) cards, so m(m+1)/2 pairs: 3 stars from 100
	/// points a pair, 2 from 75, 1 from 50, else none.
	/// </summary>
	public static int getStars(int score, int gameMode){
		int pairs = gameMode * (gameMode + 1) / 2;
		
		if(score >= 100 * pairs){
			return 3;
		}
		if(score >= 75 * pairs){
			return 2;
		}
		if(score >= 50 * pairs){
			return 1;
		}
		return 0;
	}
}
