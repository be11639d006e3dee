/*
 * Runs a countdown score: ToggleScore(true) resets StartingScore to 50000 and lets Update drain it
 * each frame, LoseScore subtracts penalties, and SetScore turns the result into PlayerScore and
 * money.
 */
using UnityEngine;

public class ScoreManager : ALRORIOSingleton<ScoreManager> {

	public float StartingScore;

	public float PlayerScore;

	public int MoneyEarned;

	bool canDeductScore;

	public ScoreType SelectedScoreType;

	public enum ScoreType
	{

		Medal,
		Stars
	}

	public void AddScore(params float[] Amounts)
	{

		foreach(float f in Amounts) PlayerScore += f;

	}

	public void SetScore()
	{

		PlayerScore = Mathf.RoundToInt(StartingScore);

		// Integer division, so a score of 50000 gives 625 and any remainder under 80 is dropped.
		MoneyEarned = (int)PlayerScore / 80;

		Currency.AddMoney(MoneyEarned);

		P_SuccessScreen.I.UpdateScoreGUI();

		Debug.Log(PlayerScore);
	}

	public void ResetStartingScore()
	{

		StartingScore = 50000f;


	}

	public void UpdateGameScore(float amount)
	{

		StartingScore -= amount * Time.deltaTime;

		Mathf.RoundToInt(StartingScore);

		if(StartingScore < 0f)
		{

			StartingScore = 0f;
		}

	}

	public void LoseScore(int amount)
	{

		StartingScore -= amount;

		if(StartingScore < 0f)
		{

			StartingScore = 0f;
		}
	}

	public void ToggleScore(bool value)
	{

		canDeductScore = value;

		if(canDeductScore) ResetStartingScore();
	}

	public void Update()
	{

		if(!canDeductScore) return;

		// Scaled by Time.deltaTime, this drains 150 points per second of play.
		UpdateGameScore(150f);

	}
}
