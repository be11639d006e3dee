/*
 * Shows one level button according to PlayerPrefs: a "Level"+number key makes it clickable with
 * its label and saved score shown, otherwise the button, its label and score title are disabled.
 * Clicking passes LevelNumber to P_LevelSelection.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	public int       LevelNumber;

	public string    LevelMessage;

	
	public bool      IsUnlocked;
	public int       LevelScore;
	
	public UILabel   LevelScoreLabel;
	public UILabel   HighScoreTitleLabel;
	
	public void Start () {
		
		UpdateGui ();	
	}
	public void LoadLevel () {
		
		P_LevelSelection.I.LoadLevel (LevelNumber);
	}
	
	public void UpdateGui(){
		
		if (PlayerPrefs.HasKey ("Level" + LevelNumber)) {
				
				IsUnlocked = true;
				EnableLevel ();
				
		} else
		        DisableLevel ();
	}
	
	public void EnableLevel () {
		
		GetComponent<UIButton> ().isEnabled = true;
		GetComponentInChildren<UILabel> ().enabled = true;

		SetLevelScoreGUI ();
	}
	
	public void SetLevelScoreGUI () {
		
		LevelScore = PlayerPrefs.GetInt ("ScoreForLevel " + LevelNumber);
			
		// GetInt gives 0 for a missing key, so an unscored level leaves the score label and title
		// untouched.
		if (LevelScore != 0) {
				LevelScoreLabel.text = LevelScore.ToString ();
				HighScoreTitleLabel.enabled = true;
		}
		
	}
	
	public void DisableLevel () {
		
		GetComponent<UIButton> ().isEnabled = false;
		GetComponentInChildren<UILabel> ().enabled = false;
		
		HighScoreTitleLabel.enabled = false;
		
	}
	

}
