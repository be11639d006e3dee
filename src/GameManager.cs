/*
 * Drives the level lifecycle by calling into the scene's singletons in a fixed order. Start shows
 * level selection and caps the frame rate. LevelStarted shows the HUD; resets the player, parking,
 * fuel and timer; and may pause the game for a rating prompt. LevelCompleted and LevelFailed stop
 * missiles, traffic, input, fuel and the timer, then show the result panel. GameCompleted replaces
 * that panel with the end-of-game panel.
 */
using UnityEngine;
using System.Security;

public class GameManager : ALRORIOSingleton<GameManager>
{
    public enum GameMode { Parking, Racing, Destruction, PoliceChase, Checkpoints }

    public GameMode SelectedGameMode;
    /// <summary>
    /// Grows by one on each LevelStarted and nothing here resets it, so the rating prompt returns
    /// on every start from the eighth onward until HasBeenRated is true.
    /// </summary>
    public int LevelsPlayedConcurrently;
    public int AddCounter;


    public void Start()
    {
        PanelTween.ShowGuis(P_LevelSelection.PT);
        SetFPS();
    }

    public void SetFPS()
    {
        // Asks the platform to render at 30 frames per second.
        Application.targetFrameRate = 30;
    }

    public void LevelStarted()
    {
        JalbeRex.I.LevelStarted();
        P_LevelSelection.I.SetMoneyLabel();
        AddCounter++;
        LevelsPlayedConcurrently++;
        P_HUD.I.ToggleMiniMap(true);
        PanelTween.ShowGuis(P_HUD.PT);
        ScoreManager.I.ToggleScore(true);
        PlayerController.I.ResetPlayersStats();
        // Start is called by hand to rerun the pickup component's setup for the new level.
        PlayerController.I.GetComponent<ObjectivePickUp>().Start();
        ParkingManager.I.ToggleParkingSpot();
        ParkingManager.I.Reset();
        StartCoroutine(P_HUD.I.ShowParkingMessage());
        PlayerController.I.ToggleUserInput(true);
        PlayerController.I.Fuel.ToggleFuel(true);

        // A positive limit marks a timed level: the timer is reset and switched on, while a limit
        // of zero or less switches it off.
        if (LevelManager.I.CurrentLevelSettings.TimeToCompleteLevel > 0)
        {
            Timer.I.ResetTimer();
        }
        Timer.I.ToggleTimer(LevelManager.I.CurrentLevelSettings.TimeToCompleteLevel > 0);
        // Since CurrentActiveLevel counts from 0, this check runs from the sixth level on.
        if (P_LevelSelection.I.CurrentActiveLevel >= 5)
        {
            GameProtection.I.CheckIsSiteBlocked();
        }

        // Time.timeScale 0 freezes scaled time, and ShowGuis fades out every panel, including the
        // HUD shown above, leaving only the rating panel.
        if (LevelsPlayedConcurrently >= 8 && !RateThisApp.I.HasBeenRated)
        {
            Time.timeScale = 0;
            PanelTween.ShowGuis(RateThisApp.PT);
        }

        
    }

    public void LevelCompleted()
    {
        JalbeRex.I.LevelComplete();
        MissileAvoidance.I.StopMissiles();
        LevelCreatorTool.I.ToggleTrafficAI(false);
        P_LevelSelection.I.SetMoneyLabel();
        P_HUD.I.ToggleMiniMap(false);
        ScoreManager.I.ToggleScore(false);
        ScoreManager.I.SetScore();
        P_HUD.I.MoneyLabel.text = Currency.CurrentMoney.ToString();
        PlayerController.I.ToggleUserInput(false);
        PlayerController.I.Fuel.ToggleFuel(false);
        P_LevelSelection.I.UpdateLevelGui();
        PanelTween.ShowGuis(P_SuccessScreen.PT);
        // Clearing canCount stops the timer counting.
        Timer.I.canCount = false;
        // CurrentActiveLevel counts from 0, so finishing the last level completes the game; the success
        // panel was already shown above.
        if (P_LevelSelection.I.CurrentActiveLevel == LevelManager.I.Levels.Length - 1)
        {
            GameCompleted();
        }
        else
        {
            PanelTween.ShowGuis(P_SuccessScreen.PT);
        }		
    }

    public void LevelFailed()
    {
        P_LevelSelection.I.SetMoneyLabel();
        MissileAvoidance.I.StopMissiles();
        LevelCreatorTool.I.ToggleTrafficAI(false);
        ParkingManager.I.ToggleParkingSpot(false);
        JalbeRex.I.LevelFailed();
        P_HUD.I.ToggleMiniMap(false);
        PanelTween.ShowGuis(P_FailureScreen.PT);
        PlayerController.I.ToggleUserInput(false);
        PlayerController.I.Fuel.ToggleFuel(false);
        Timer.I.canCount = false;
	}

    /// <summary>
    /// Called from LevelCompleted after the success panel is shown; ShowGuis fades that panel out
    /// again, so only the game-completed panel stays.
    /// </summary>
    public void GameCompleted()
    {
        JalbeRex.I.GameComplete();
        P_HUD.I.ToggleMiniMap(false);
        PanelTween.ShowGuis(P_GameCompletedScreen.PT);
    }
}
