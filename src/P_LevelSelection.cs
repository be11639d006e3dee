/*
 * Builds the level selection grid and drives level loading. Awake marks level 0 unlocked in
 * PlayerPrefs and creates one LevelButton per LevelManager level, each of which later reads its
 * own unlock and score keys. LoadLevel records the chosen level, plays the shutter tween in
 * reverse, and after a delay plays it forward, builds the level and tells GameManager it started.
 * UpdateLevelGui saves progress after a level by unlocking the next one and keeping the best
 * score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class P_LevelSelection : GuiALRORIO<P_LevelSelection>
{
		private static P_LevelSelection _instance;
		
		/// <summary>
		/// Finds the instance on first use and caches it in this class's own static field.
		/// </summary>
		public static P_LevelSelection I {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType<P_LevelSelection> ();
						}
						return _instance;		
				}
		}
		public UILabel MoneyLabel;
	
		public UISprite[] Speakers;

		public int CurrentActiveLevel;
		public GameObject LevelPrefab;
		public GameObject LevelTable;
		public bool DeleteAllLevelData;
		public bool EnableAllLevels;
		public List<LevelButton> Levels;
		
		private GameObject _go;
		
		protected override void Awake ()
		{
				base.Awake ();
				CreateLevelTable ();
		}
		
		public void Start ()
		{
			
				P_LoadingScreen.I.Shutter.GetComponent<TweenPosition> ().PlayForward ();
				Currency.CheckInitialCurrency ();
			
				if (Speakers [0] != null) {
						foreach (var speaker in Speakers) {
								speaker.spriteName = AudioListener.pause ? "soundOFF" : "soundON";
						}
				}
				SetMoneyLabel ();
		}
		
		public void CreateLevelTable ()
		{
				// Called before the loop adds any buttons, so the key is written first and each
				// new button sees level 0 as unlocked when its Start runs.
				UnlockLevel (0);
				for (int i = 0; i < LevelManager.I.Levels.Length; i++) {
						
						_go = NGUITools.AddChild (LevelTable, LevelPrefab);
						LevelButton lb = _go.GetComponent<LevelButton> ();
						// Button numbers start at 0 while the label shows i + 1, e.g. the third
						// button is LevelNumber 2 labelled "3".
						lb.LevelNumber = i;
						Levels.Add (lb);
			
						_go.GetComponentInChildren<UILabel> ().text = (i + 1).ToString ();
						_go.name = "Level" + i.ToString ();
			
						LevelTable.GetComponent<UIGrid> ().Reposition ();
			
				}
		}
		
		private void UnlockLevel (int levelNumber)
		{
			
				if (levelNumber < 0) {
						throw new System.InvalidOperationException ("Invalid level nubmer! " + levelNumber);
				}
				PlayerPrefs.SetInt ("Level" + levelNumber, 1);
				// Only buttons already in Levels are refreshed; an index past the end, such as the
				// one after the last level, still gets its key saved.
				if (levelNumber < Levels.Count) { 
						Levels [levelNumber].IsUnlocked = true;
						Levels [levelNumber].UpdateGui ();
				}
		}
		
		public void UnlockAndSaveAllLevels ()
		{
			
				foreach (var lb in Levels) {
						UnlockLevel (lb.LevelNumber);
						lb.UpdateGui ();
				}
		}
		
		public void UpdateLevelGui ()
		{
			
				// The next level is unlocked whether or not a new best score was set.
				UnlockLevel (CurrentActiveLevel + 1);
			
				int score = (int)ScoreManager.I.PlayerScore;
			
				// The float score is truncated by the cast and a missing key reads as 0; e.g.
				// saved 120 and score 150.9 stores 150 and updates the label, while 100 changes
				// nothing.
				if (PlayerPrefs.GetInt ("ScoreForLevel " + CurrentActiveLevel) < score) {
			
						LevelButton lb = Levels [CurrentActiveLevel];
						lb.LevelScore = score;
						lb.LevelScoreLabel.text = score.ToString ();
						PlayerPrefs.SetInt ("ScoreForLevel " + CurrentActiveLevel, score);
					
			
				}
		}
		
		public void IsLevelUnlocked ()
		{
				foreach (var lb in Levels) {
						lb.UpdateGui ();
				}
		}
		
		public void DeleteAllData ()
		{
				// DeleteAll removes every PlayerPrefs key, level 0's unlock included, so the
				// refresh disables all buttons until CreateLevelTable runs again.
				PlayerPrefs.DeleteAll ();
				IsLevelUnlocked ();
		}
		
		public void SetMoneyLabel ()
		{
				MoneyLabel.text = Currency.CurrentMoney.ToString ();
				
		}





		public void ToggleSpeaker ()
		{
			
				AudioListener.pause = !AudioListener.pause;
				foreach (var speaker in Speakers) {
						speaker.spriteName = AudioListener.pause ? "soundOFF" : "soundON";
				}
		}

		//is called from buttons
		public void MainMenu ()
		{
	
				Application.LoadLevel ("MainMenu");
		}
	
		public void VehicleSelection ()
		{
				Application.LoadLevel ("VehicleSelection-Lorridor");
		}

		/// <summary>
		/// Called from button in Editor .. OnClick ();
		/// </summary>
		
		public void LoadLevel (int LevelNumber)
		{

				CurrentActiveLevel = LevelNumber;
				// Reverse now, forward again 2 seconds later in CR_ShowLoadingScreen.
				P_LoadingScreen.I.Shutter.GetComponent<TweenPosition> ().PlayReverse ();
				StartCoroutine (CR_ShowLoadingScreen ());
		}
	
		private IEnumerator CR_ShowLoadingScreen ()
		{
			
				yield return new WaitForSeconds (2f);
				P_LoadingScreen.I.Shutter.GetComponent<TweenPosition> ().PlayForward ();
				yield return new WaitForSeconds (0.1f);
				// The level is built from LevelManager.I.CurrentLevelSettings, not from
				// CurrentActiveLevel directly.
				LevelCreatorTool.I.CreateNewLevel (LevelManager.I.CurrentLevelSettings);
				GameManager.I.LevelStarted ();
		
		}
	
	
		public void ReloadLevel ()
		{
			
				// Goes through LoadLevel with the stored number, so a retry uses the same shutter
				// and delay.
				LoadLevel (CurrentActiveLevel);

		}
	
	
}
