/*
 * Counts the level's time limit down each frame while canCount is set, shows it on the label found
 * by tag at Start, and reports failure to GameManager at zero. ResetTimer loads the limit from the
 * current level settings.
 */
using UnityEngine;

public class Timer : ALRORIOSingleton<Timer> {
	
	public float       LevelTimer;
	public UILabel     TimerLabel;
	
	public float     seconds;
	
	private float         analyticsTimer;
	private float         minutes;
	
	public bool           canCount;
	
	public string FormattedTime;
	
	private void Start ()
	{
	
			TimerLabel = GameObject.FindGameObjectWithTag ("TimerLabel").GetComponent<UILabel> ();
		
	
	}

	private void Update () {

			if (canCount) {
	
					LevelTimer -= Time.deltaTime;
	
	
					minutes = Mathf.FloorToInt (LevelTimer / 60);
					// Example: 125.7 seconds left gives 2 minutes and 5 seconds, shown as "02 05".
					seconds = Mathf.FloorToInt (LevelTimer - (minutes * 60));
					FormattedTime = string.Format ("{0:00} {1:00}", minutes, seconds);
					TimerLabel.text = FormattedTime;
	
					if (LevelTimer <= 0) {
							// Nothing here clears canCount, so this runs every frame until
							// counting is stopped elsewhere.
							GameManager.I.LevelFailed ();
	
		}
				}			
	}
	
	public void ResetTimer ()
	{
			LevelTimer = LevelManager.I.CurrentLevelSettings.TimeToCompleteLevel;
			canCount = true;
	
	}
	
	public void ToggleTimer (bool value)
	{
		
			// Hides the label and, when turned off, stops the counting.
			TimerLabel.enabled = value;
			if (!value) canCount = false;
	}
}
