/*
 * End-to-end xUnit checks of the parking game's level flow. Each test sets up the game with
 * Play.ToSetUp or Play.Start, then drives scripted commands through Play.Run: click, wait, move,
 * enter, stay, exit, key, velocity, url and prefs. It asserts on the game's singletons, on panel
 * alphas, on saved prefs and on the log text that Play.Run returns. Analytics events, ads, sounds
 * and opened addresses are checked only through that returned text. Level buttons go by zero-based
 * names (Level0 upward), while their labels read 1 to 6.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// The number is the zero-based index used in the object names, so Button(3) is the level
    /// labelled 4.
    /// </summary>
    static UIButton Button(int level) => Play.On<UIButton>("Level" + level);

    /// <summary>
    /// Checks the level-selection screen. It has six labelled buttons, and only the first is open
    /// on a fresh setup. Saves unlock levels and show best scores, and the unlock-all and
    /// delete-all buttons work on every level at once.
    /// </summary>
    [Fact]
    public void AButtonPerLevel_LevelOneOpen_OthersBySaves_BestScoresShown_UnlockAll_DeleteAll()
    {
        Play.ToSetUp();
        Assert.Equal(Enumerable.Range(1, 6).Select(i => i.ToString()), P_LevelSelection.I.Levels.Select(b => b.GetComponentInChildren<UILabel>().text));
        Assert.True(Button(0).isEnabled);
        Assert.False(Button(3).isEnabled);
        // 2.2 s is enough for an open level to log "Level Started", as the next test shows, so its
        // absence means the locked button did nothing.
        Assert.DoesNotContain("Level Started", Play.Run("click Level3 LevelButton.LoadLevel", "wait 2.2"));

        // "ScoreForLevel 3" has a space, unlike "Level3". The buttons are checked only after the
        // trip from the failure screen through vehicle selection, so that path is what has to read
        // these saves.
        PlayerPrefs.SetInt("Level3", 1);
        PlayerPrefs.SetInt("ScoreForLevel 3", 1234);
        Play.Run("click Failure P_FailureScreen.VehicleSelection", "wait 0.1", "click VehiclePanel P_VehicleSelection.StartGame", "wait 0.1");
        Assert.True(Button(3).isEnabled);
        Assert.Equal("1234", Play.On<UILabel>("Level3/Score").text);
        Assert.True(Play.On<UILabel>("Level3/HighScore").enabled);
        // Only the saved level opens, and Level4 has no save.
        Assert.False(Button(4).isEnabled);

        // Unlocking writes a save for each level, so Level5 reads 1. The wipe afterwards clears
        // more than level keys: MoneyAvailable is gone too, which the prefs command reports as
        // "(none)".
        Play.Run("click LevelSelection P_LevelSelection.UnlockAndSaveAllLevels");
        Assert.All(P_LevelSelection.I.Levels, b => Assert.True(b.GetComponent<UIButton>().isEnabled));
        Assert.Equal("1", Play.Run("prefs Level5").Trim());
        Play.Run("click LevelSelection P_LevelSelection.DeleteAllData");
        // After the wipe even the first level's button is disabled.
        Assert.All(P_LevelSelection.I.Levels, b => Assert.False(b.GetComponent<UIButton>().isEnabled));
        Assert.Equal("(none)", Play.Run("prefs MoneyAvailable").Trim());
    }

    /// <summary>
    /// Follows a level start from the click. The HUD stays hidden until "Level Started" is logged,
    /// somewhere between 1 and 2.2 s. After that the HUD shows, and the level has reset the car,
    /// the end spot, the minimap camera, the objective message and the timer.
    /// </summary>
    [Fact]
    public void StartingALevel_ShutterHudScoreStatsObjectiveMessageInputTimer()
    {
        Play.ToSetUp(true);
        var body = Host.Find("Jeep(Clone)/Body");
        // Fuel is drained and the car is held beforehand. The asserts below can then show that the
        // start refills fuel to about 100 and releases the car.
        body.GetComponent<Fuel>().RemainingFuel = 10;
        body.GetComponent<VehicleParent>().m_StopVehicle = true;
        Play.Run("click Level1 LevelButton.LoadLevel", "wait 1");
        // One second in, the shutter tween has placed its local y between 0 and 30.
        Assert.InRange(Play.On<TweenPosition>("Shutter").transform.localPosition.y, 0, 30);
        Assert.Equal(0, Play.Alpha("UIRoot/HUD"));
        Assert.Contains("Level Started", Play.Run("wait 1.2"));
        Play.Run("wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/HUD"));
        Assert.Equal(0, Play.Alpha("UIRoot/LevelSelection"));
        // The score and fuel checks use ranges because both values are read some frames after the
        // start.
        Assert.InRange(ScoreManager.I.StartingScore, 49800, 50000);
        Assert.InRange(body.GetComponent<Fuel>().RemainingFuel, 99, 100);
        Assert.Equal(100, body.GetComponent<PlayerHealth>().CurrentHealth);
        Assert.Equal(2, body.GetComponent<ObjectivePickUp>().NumberOfPickUps);
        // Until the objectives are collected, the end spot's trigger is off and its map icon
        // hidden; the pickup test turns both on.
        Assert.False(Play.On<BoxCollider>("EndOfLevel").enabled);
        Assert.False(Play.On<KGFMapIcon>("EndOfLevel").IsVisible);
        Assert.False(body.GetComponent<VehicleParent>().m_StopVehicle);
        Assert.True(Host.Find("MiniMapCamera").activeSelf);
        var message = Play.On<UILabel>("HUD/ParkingMessage");
        Assert.Equal("Reach the bay before the time runs out", message.text);
        Assert.True(message.enabled);
        Assert.True(Play.On<UILabel>("HUD/TimerLabel").enabled);
        Assert.True(Timer.I.canCount);
        // The objective message switches itself off about 3 s after the start.
        Play.Run("wait 3.1");
        Assert.False(message.enabled);

        // Level0 is reached through the in-game menu. Its timer label is off, and no failure
        // screen appears even after 120 s.
        Play.Run("click HUD P_HUD.HudMenu", "click Menu P_Menu.LevelSelection", "click Level0 LevelButton.LoadLevel", "wait 2.2");
        Assert.False(Play.On<UILabel>("HUD/TimerLabel").enabled);
        Play.Run("wait 120");
        Assert.Equal(0, Play.Alpha("UIRoot/Failure"));
    }

    /// <summary>
    /// Setting ChosenVehicle to 1 before SetUp loads makes a Sedan spawn instead of the Jeep used
    /// elsewhere. The Sedan is tagged PlayerParent, placed at LevelStart, and the camera, mobile
    /// input, map and PlayerController are all wired to it.
    /// </summary>
    [Fact]
    public void TheChosenVehicleSpawnsAtTheStart_CameraInputAndMapFollow_KeyIReplacesIt()
    {
        Play.Start();
        PlayerPrefs.SetInt("ChosenVehicle", 1);
        Host.LoadScene("SetUp");
        Host.Step(2);
        var sedan = Host.Find("Sedan(Clone)");
        Assert.Equal("PlayerParent", sedan.tag);
        Assert.Equal(Host.Find("LevelStart").transform.position, sedan.transform.position);
        Assert.Same(sedan.transform, Play.On<UnityStandardAssets.Utility.SmoothFollow>("MainCamera").target);
        Assert.Same(Play.On<MobileInputGet>("MobileInput"), Play.On<MobileInputManager>("VehicleController").cc);
        Assert.Same(sedan, Play.On<KGFMapSystem>("Map").Target);
        Assert.Same(Host.Find("Sedan(Clone)/Body").transform, PlayerController.I.transform);

        Assert.DoesNotContain("Exception", Play.Run("key I"));
        var second = Play.On<VehicleController>("VehicleController").Player;
        Assert.NotSame(sedan, second);
        Assert.Single(GameObject.FindGameObjectsWithTag("PlayerParent"));
        Assert.Same(Host.Find("Sedan(Clone)/Body").transform, PlayerController.I.transform);
        Assert.Same(second.transform, Play.On<UnityStandardAssets.Utility.SmoothFollow>("MainCamera").target);
        Assert.Same(second, Play.On<KGFMapSystem>("Map").Target);
    }

    /// <summary>
    /// On Level0 the parked check runs on the stay message, not on entry. Entering leaves IsParked
    /// false, staying lined up parks and logs the score line, and Success shows a second later.
    /// Level1 works the other way round: staying does not park, and entering does.
    /// </summary>
    [Fact]
    public void AParkingLevelEndsWhenTheCarStaysLinedUpInTheSpot_ATriggerEnterLevelOnEntry()
    {
        Play.ToSetUp();
        Play.StartLevel(0);
        Play.CollectObjectives();
        Assert.True(Play.On<BoxCollider>("EndOfLevel").enabled);
        // Position z 41 facing 180 counts as lined up for Level0's spot.
        Play.Run("move Jeep(Clone) 0 0 41 180", "enter EndOfLevel Jeep(Clone)/Body");
        Assert.False(ParkingManager.I.IsParked);
        Assert.Contains("We PArked so set the score", Play.Run("stay EndOfLevel Jeep(Clone)/Body"));
        Play.Run("wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/Success"));

        Play.Run("click Success P_SuccessScreen.Continue");
        Play.StartLevel(1);
        Play.Run("move Jeep(Clone) 5 0 35 90", "stay EndOfLevel Jeep(Clone)/Body");
        Assert.False(ParkingManager.I.IsParked);
        Play.Run("enter EndOfLevel Jeep(Clone)/Body");
        Assert.True(ParkingManager.I.IsParked);
    }

    /// <summary>
    /// Traced from the moves. In normal mode, 3° and 180° pass while 10° and 174° fail, and z 37 is
    /// too far from the spot at z 40. A speed of 2 fails while 0.5 passes. In reverse mode, 178°
    /// passes while 3° and 90° fail.
    /// </summary>
    [Fact]
    public void Parking_NormalNeedsDistanceAngleAndSpeed_ReverseNeedsTheCarBackedIn()
    {
        Play.ToSetUp();
        Play.StartLevel(0);
        Play.CollectObjectives();
        var parking = ParkingManager.I;
        foreach (var miss in new[] { "move Jeep(Clone) 0 0 37", "move Jeep(Clone) 0 0 40 10", "move Jeep(Clone) 0 0 40 174" })
        {
            Play.Run(miss, "stay EndOfLevel Jeep(Clone)/Body");
            Assert.False(parking.IsParked, miss);
        }
        Play.Run("move Jeep(Clone) 0 0 40 3", "velocity Jeep(Clone)/Body 0 0 2", "stay EndOfLevel Jeep(Clone)/Body");
        Assert.False(parking.IsParked);
        Play.Run("velocity Jeep(Clone)/Body 0 0 0.5", "stay EndOfLevel Jeep(Clone)/Body");
        Assert.True(parking.IsParked);

        // Reset clears IsParked. The test then sets the reverse type and calls
        // SwitchParkingRequired so that the reverse rules apply.
        parking.Reset();
        parking.CurrentParkingRequired = ParkingManager.ParkingType.Reverse;
        parking.SwitchParkingRequired();
        foreach (var miss in new[] { "move Jeep(Clone) 0 0 40 3", "move Jeep(Clone) 0 0 40 90" })
        {
            Play.Run(miss, "stay EndOfLevel Jeep(Clone)/Body");
            Assert.False(parking.IsParked, miss);
        }
        Play.Run("move Jeep(Clone) 0 0 40 178", "stay EndOfLevel Jeep(Clone)/Body");
        Assert.True(parking.IsParked);
    }

    /// <summary>
    /// Each passenger is taken after about 3 s inside its trigger. A second in, the message reads
    /// "Picking up 2", and leaving the trigger hides it. At 2 s the count is still 2; by 3.1 s the
    /// passenger object is destroyed and the count drops to 1. The last pickup enables the end
    /// spot's collider, renderer, map icon and label.
    /// </summary>
    [Fact]
    public void ThreeSecondsInAnItemsTriggerCollectsIt_TheLastShowsTheEndSpot()
    {
        Play.ToSetUp();
        Play.StartLevel(0);
        var objective = PlayerController.I.GetComponent<ObjectivePickUp>();
        Play.Run("enter Jeep(Clone)/Body Passenger1", "wait 1");
        Assert.Equal("Picking up 2", Play.On<UILabel>("HUD/ParkingMessage").text);
        Play.Run("exit Jeep(Clone)/Body Passenger1");
        Assert.False(Play.On<UILabel>("HUD/ParkingMessage").enabled);
        Play.Run("enter Jeep(Clone)/Body Passenger2", "wait 2");
        Assert.Equal(2, objective.NumberOfPickUps);
        Play.Run("wait 1.1");
        Assert.Null(Host.Find("Passenger2"));
        Assert.Equal(1, objective.NumberOfPickUps);
        Assert.False(Play.On<BoxCollider>("EndOfLevel").enabled);
        Play.Run("enter Jeep(Clone)/Body Passenger1", "wait 3.1");
        Assert.Equal(0, objective.NumberOfPickUps);
        Assert.True(Play.On<BoxCollider>("EndOfLevel").enabled);
        Assert.True(Play.On<MeshRenderer>("EndOfLevel").enabled);
        Assert.True(Play.On<KGFMapIcon>("EndOfLevel").IsVisible);
        Assert.True(Play.On<UILabel>("EndOfLevel/Label").enabled);
    }

    /// <summary>
    /// Worked through: a score of 49000 pays 5000 + 49000/80 = 5000 + 612 = 5612, because the
    /// division is integer division. That value must match both Currency.CurrentMoney and the
    /// MoneyAvailable save. Completion also opens the next button, saves the score under
    /// "ScoreForLevel 0", logs analytics and requests an AdMob interstitial.
    /// </summary>
    [Fact]
    public void LevelCompletePaysAndSaves_OpensTheNext_TheLastCompletesTheGame()
    {
        Play.ToSetUp();
        Play.StartLevel(0);
        Play.CollectObjectives();
        Assert.False(Button(1).isEnabled);
        string done = Play.Run("move Jeep(Clone) 0 0 40 180", "stay EndOfLevel Jeep(Clone)/Body", "wait 1");
        int score = (int)ScoreManager.I.PlayerScore;
        Assert.InRange(score, 48900, 49100);
        Assert.Equal(5000 + score / 80, Currency.CurrentMoney);
        Assert.Equal((5000 + score / 80).ToString(), Play.Run("prefs MoneyAvailable").Trim());
        Assert.Equal(score.ToString(), Play.On<UILabel>("Success/Score").text);
        Assert.Equal(1, Play.Alpha("UIRoot/Success"));
        Assert.True(Button(1).isEnabled);
        Assert.Equal(score.ToString(), Play.Run("prefs ScoreForLevel 0").Trim());
        Assert.Contains("Analytics: Level Complete -1", done);
        Assert.Contains("AdMob: interstitial requested", done);
        Assert.NotNull(Host.Find("housead"));

        // An AppLovin interstitial is preloaded first. By the time Level5 has started, the housead
        // object is gone. Finishing Level5 by entry alone logs Game Complete, shows the AppLovin
        // ad and the GameCompleted panel, and that panel's button loads the
        // VehicleSelection-Lorridor scene.
        AppLovin.PreloadInterstitial();
        Play.Run("click Success P_SuccessScreen.Continue", "click LevelSelection P_LevelSelection.UnlockAndSaveAllLevels");
        Play.StartLevel(5);
        Assert.Null(Host.Find("housead"));
        string last = Play.Run("move Jeep(Clone) 0 0 40", "enter EndOfLevel Jeep(Clone)/Body", "wait 1");
        Assert.Contains("Analytics: Game Complete -1", last);
        Assert.Contains("AppLovin: interstitial shown", last);
        Assert.Equal(1, Play.Alpha("UIRoot/GameCompleted"));
        Play.Run("click GameCompleted P_GameCompletedScreen.VehicleSelection", "wait 0.1");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);
    }

    /// <summary>
    /// Missiles are started with key W, then LevelTimer is cut to 0.05 s so that time runs out
    /// within the next second. The failure then clears missiles and bombs, stops the car and turns
    /// TrafficCar off. Retry restores all of these with the timer back near 90 on the same level.
    /// </summary>
    [Fact]
    public void TimeUpShowsTheFailureScreen_StopsInputAndMissiles_RetryReplays_OtherButtons()
    {
        Play.ToSetUp(true);
        Play.StartLevel(1);
        Play.Run("key W", "wait 0.5");
        Assert.NotEmpty(MissileAvoidance.I.LST_Missiles);
        Timer.I.LevelTimer = 0.05f;
        string failed = Play.Run("wait 1");
        Assert.Contains("Analytics: Level Failed -1", failed);
        Assert.Equal(1, Play.Alpha("UIRoot/Failure"));
        Assert.True(PlayerController.I.vp.m_StopVehicle);
        Assert.Empty(MissileAvoidance.I.LST_Missiles);
        Assert.Empty(GameObject.FindObjectsOfType<MissileBomb>());
        Assert.False(Host.Find("TrafficCar").activeSelf);

        Assert.Contains("Level Started", Play.Run("click Failure P_FailureScreen.Retry", "wait 2.2"));
        Assert.Equal(1, P_LevelSelection.I.CurrentActiveLevel);
        Assert.InRange(Timer.I.LevelTimer, 89, 90);
        Assert.True(Host.Find("TrafficCar").activeSelf);
        // The other two failure buttons lead to the level list and to the MainMenu scene.
        Play.Run("click Failure P_FailureScreen.LevelSelection", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/LevelSelection"));
        Play.Run("click Failure P_FailureScreen.MainMenu", "wait 0.1");
        Assert.Equal("MainMenu", Host.Scene);
    }

    /// <summary>
    /// The player is moved to x 30 before key W. After 1 s the wave holds 4 missiles at height 40,
    /// each within 10 on x of the player. With TimeBetweenMissiles at 0.1 s, one more second adds
    /// about 10, giving the 12 to 14 checked below. Completing the level destroys all of them.
    /// </summary>
    [Fact]
    public void KeyWStartsAWaveAroundThePlayerSpacedByTheLevel_CompleteDestroysIt()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        Play.CollectObjectives();
        Play.Run("move Jeep(Clone) 30 0 30");
        Assert.Contains("Sound: AirRaidSiren", Play.Run("key W"));
        Play.Run("wait 1");
        var missiles = MissileAvoidance.I.LST_Missiles;
        Assert.Equal(4, missiles.Count);
        Assert.All(missiles, m => Assert.True(m.transform.position.y == 40 && m.transform.position.x >= 20 && m.transform.position.x <= 40));
        LevelManager.I.CurrentLevelSettings.Missiles.TimeBetweenMissiles = 0.1f;
        Play.Run("wait 1");
        Assert.InRange(missiles.Count, 12, 14);
        Play.Run("move Jeep(Clone) 0 0 40", "enter EndOfLevel Jeep(Clone)/Body", "wait 1");
        Assert.Empty(MissileAvoidance.I.LST_Missiles);
        Assert.Empty(GameObject.FindObjectsOfType<MissileBomb>());
    }

    /// <summary>
    /// The menu fades in: alpha is between 0.2 and 0.8 at 0.3 s and 1 at 0.8 s. Opening it stops
    /// the car and turns the minimap camera off, and ReturnToGame undoes both.
    /// </summary>
    [Fact]
    public void MenusPauseAndReturn_ContinueAndBackHistory_PanelsFade()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        Play.Run("click HUD P_HUD.HudMenu", "wait 0.3");
        Assert.InRange(Play.Alpha("UIRoot/Menu"), 0.2f, 0.8f);
        Assert.True(PlayerController.I.vp.m_StopVehicle);
        Assert.False(Host.Find("MiniMapCamera").activeSelf);
        Play.Run("wait 0.5");
        Assert.Equal(1, Play.Alpha("UIRoot/Menu"));
        Assert.Equal(0, Play.Alpha("UIRoot/HUD"));
        Play.Run("click Menu P_Menu.ReturnToGame", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/HUD"));
        Assert.True(Host.Find("MiniMapCamera").activeSelf);
        Assert.False(PlayerController.I.vp.m_StopVehicle);
        Play.Run("click Success P_SuccessScreen.Continue", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/LevelSelection"));
        Play.Run("click Menu P_Menu.VehicleSelection", "wait 1");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);

        // The two panels are recorded before Store opens. The first GoBack restores both, hides
        // Store and empties LastWindows. A second GoBack, with nothing recorded, leaves
        // VehiclePanel shown.
        Play.Run("click SceneManager GuiManager.PanelsToGoBackToLater VehiclePanel,MenuScreen", "click VehiclePanel P_VehicleSelection.Store", "wait 1");
        Assert.Equal(0, Play.Alpha("UIRoot/VehiclePanel"));
        Play.Run("click SceneManager GuiManager.GoBack", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/VehiclePanel"));
        Assert.Equal(1, Play.Alpha("UIRoot/MenuScreen"));
        Assert.Equal(0, Play.Alpha("UIRoot/Store"));
        Assert.Empty(GuiManager.I.LastWindows);
        Play.Run("click SceneManager GuiManager.GoBack", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/VehiclePanel"));
    }

    /// <summary>
    /// While the game is unrated, seven level starts leave timeScale at 1, and the eighth sets it
    /// to 0 and shows the rating panel. The starting score does not change during the paused
    /// second. Five stars opens the store page, brings money to 10000 and saves Rated as 1. After
    /// that, a further start no longer pauses the game.
    /// </summary>
    [Fact]
    public void EightLevelsUnratedPauseOnTheRatingPanel_FiveStarsPayAndOpenTheStore_ContinueResumes()
    {
        Play.ToSetUp();
        for (int i = 0; i < 7; i++) Play.StartLevel(0);
        Assert.Equal(1, Time.timeScale);
        Play.StartLevel(0);
        Assert.Equal(0, Time.timeScale);
        Play.Run("wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/RateThisApp"));
        float score = ScoreManager.I.StartingScore;
        Play.Run("wait 1");
        Assert.Equal(score, ScoreManager.I.StartingScore);

        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.carparking", Play.Run("click RateThisApp RateThisApp.RateApp"));
        Assert.Equal(10000, Currency.CurrentMoney);
        Assert.Equal("1", Play.Run("prefs Rated").Trim());
        Play.Run("click RateThisApp RateThisApp.Continue", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Play.Alpha("UIRoot/HUD"));
        Play.StartLevel(0);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Play.Alpha("UIRoot/RateThisApp"));
    }

    /// <summary>
    /// Four stars brings money to 9000. With Rated reset and the count at 7, three stars shows the
    /// apology text, zeroes the count, pays nothing and leaves Rated at 0.
    /// </summary>
    [Fact]
    public void Rating_FourStarsPay4000_LessShowsTheSorryTextAndResetsTheCount()
    {
        Play.ToSetUp();
        var rate = RateThisApp.I;
        rate.RatingList.value = "4 Star";
        rate.RateApp();
        Assert.Equal(9000, Currency.CurrentMoney);
        PlayerPrefs.SetInt("Rated", 0);
        GameManager.I.LevelsPlayedConcurrently = 7;
        Play.Run("click RateThisApp/RatingList UIPopupList.set_value 3 Star", "click RateThisApp RateThisApp.RateApp");
        Assert.StartsWith("We're sorry you feel that way", rate.RatingLabel.text);
        Assert.Equal(0, GameManager.I.LevelsPlayedConcurrently);
        Assert.Equal(9000, Currency.CurrentMoney);
        Assert.Equal("0", Play.Run("prefs Rated").Trim());
    }

    /// <summary>
    /// The downloaded blocklist contains free-games-portal.example. With the page address on a
    /// subdomain of it, Level4 and Level3 still play. Level5 logs the blocked message, shows
    /// SiteBlocked instead of the HUD and turns the minimap camera off.
    /// </summary>
    [Fact]
    public void TheBlacklistIsDownloadedAtStart_LevelSixOnABlockedPageShowsTheBlockedWindow()
    {
        Play.ToSetUp(true);
        Assert.Contains("free-games-portal.example", ExternalLinkChecker.Settings.BlockedURLS);
        Play.StartLevel(4);
        Assert.Equal(0, Play.Alpha("UIRoot/SiteBlocked"));
        Play.Run("url http://cdn.free-games-portal.example/car-parking");
        Play.StartLevel(3);
        Assert.Equal(0, Play.Alpha("UIRoot/SiteBlocked"));
        Assert.Contains("This game is being played on a site for free", Play.Run("click Level5 LevelButton.LoadLevel", "wait 3"));
        Assert.Equal(1, Play.Alpha("UIRoot/SiteBlocked"));
        Assert.Equal(0, Play.Alpha("UIRoot/HUD"));
        Assert.False(Host.Find("MiniMapCamera").activeSelf);
    }

    [Fact]
    public void SiteLock_AskingBeforeAnyDownloadIsAnError_ThePageMatchesBySubstring()
    {
        ExternalLinkChecker.Settings = null;
        Assert.Throws<System.InvalidOperationException>(() => ExternalLinkChecker.IsBlocked("anything.example"));
        ExternalLinkChecker.Settings = new ExternalLinkChecker.SiteSettings { BlockedURLS = new[] { "", "bad.example" } };
        Assert.True(ExternalLinkChecker.IsBlocked("http://www.bad.example/game"));
        Assert.False(ExternalLinkChecker.IsBlocked("http://good.example/game"));
    }
}
