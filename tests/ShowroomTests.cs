/*
 * Drives the game through scripted input to check the vehicle showroom: the order of the selection
 * list, parking of idle vehicles, the unlock and purchase rules, stat upgrades, scene changes,
 * sound, the camera and the vehicle container. Each test first calls ToShowroom, which restarts
 * the game and waits 2.5 s on the showroom. Stats and money are read back as PlayerPrefs keys,
 * either a stat key (the vehicle name followed by the stat) or a single key such as MoneyAvailable
 * or ChosenVehicle. Because of this, a value written in one scene can be checked after a reload.
 */
using UnityEngine;
using Xunit;

public class ShowroomTests
{
    /// <summary>
    /// Restarts from the main menu and enters the showroom, so every test begins with the Jeep
    /// selected and the starting money.
    /// </summary>
    static void ToShowroom()
    {
        Play.Start();
        Play.Run("click MainMenuManager MainMenuManager.StartGame", "wait 2.5");
    }

    /// <summary>
    /// Fetched again on each access, so it stays valid after a scene reload brings in a new
    /// VehicleSelection.
    /// </summary>
    static VehicleSelection Selection => Play.On<VehicleSelection>("VehicleSelection");

    [Fact]
    public void EachVehicleOnceInertAndTurning_StatsAndMoneySavedAndShown()
    {
        ToShowroom();
        // The list holds one clone of each vehicle, and the Jeep is at index 0, the value that
        // ChosenVehicle stores.
        Assert.Equal(new[] { "Jeep(Clone)", "Sedan(Clone)", "Truck(Clone)" }, Selection.SelectableVehicles.ConvertAll(v => v.name));
        var sedan = Host.Find("Sedan(Clone)");
        // Vehicles that are not shown start parked below the floor, with driving turned off and a
        // kinematic body, so they stay still.
        Assert.Equal(new Vector3(0, -100, 0), sedan.transform.position);
        Assert.False(sedan.GetComponent<LandVehicle>().enabled);
        Assert.True(sedan.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Vector3.zero, Selection.CurrentVehicle.transform.position);
        // The shown vehicle spins in place, so after the load wait its yaw has left zero.
        Assert.InRange(Selection.CurrentVehicle.transform.eulerAngles.y, 20, 90);
        Assert.Equal("40", Play.Run("prefs Jeep(Clone)speed").Trim());
        Assert.Equal("5000", Play.Run("prefs MoneyAvailable").Trim());
        string screen = Play.Run("show");
        // The slider is the stat divided by 100, so speed 40 gives 0.4.
        Assert.Contains("SpeedSlider: 0.4", screen);
        Assert.Contains("SpeedMaxLine: 0.6", screen);
        Assert.Contains("Cost: \"Purchased\"", screen);
        Assert.Contains("Money: \"$ 5000\"", screen);

        // Writing the key directly and then reloading the showroom shows that stats are read from
        // PlayerPrefs on entry and not kept in memory.
        PlayerPrefs.SetInt("Jeep(Clone)speed", 55);
        Play.Run("click VehiclePanel P_VehicleSelection.Home", "wait 0.1", "click MainMenuManager MainMenuManager.StartGame", "wait 2");
        Assert.Equal(55, Selection.CurrentVehicle.GetComponent<LandVehicle>().Speed);
    }

    [Fact]
    public void NextAndPreviousWrap_UnlockedIsChosen_LockedTurnsPlayOff()
    {
        ToShowroom();
        Play.Run("click VehicleSelection VehicleSelection.NextVehicle");
        Assert.Equal("Sedan(Clone)", Selection.CurrentVehicle.name);
        // Stepping away moves the Jeep to its own parking spot at (100,100,100).
        Assert.Equal(new Vector3(100, 100, 100), Host.Find("Jeep(Clone)").transform.position);
        var play = Play.On<UIButton>("VehiclePanel/Play");
        // The Sedan starts locked, so Play is both disabled and unclickable.
        Assert.False(play.isEnabled);
        Assert.False(play.GetComponent<BoxCollider>().enabled);
        // Looking at a locked vehicle does not overwrite the chosen index.
        Assert.Equal("0", Play.Run("prefs ChosenVehicle").Trim());

        // From Sedan (index 1), two steps back go to Jeep and then wrap to Truck (index 2); one
        // step forward then wraps back to Jeep.
        Play.Run("click VehicleSelection VehicleSelection.PreviousVehicle", "click VehicleSelection VehicleSelection.PreviousVehicle");
        Assert.Equal("Truck(Clone)", Selection.CurrentVehicle.name);
        Play.Run("click VehicleSelection VehicleSelection.NextVehicle");
        Assert.Equal("Jeep(Clone)", Selection.CurrentVehicle.name);
        Assert.True(play.isEnabled);
        Assert.Equal("0", Play.Run("prefs ChosenVehicle").Trim());
    }

    [Fact]
    public void EnoughMoneyBuysAVehicle_TooLittleChangesNothingAndShowsTheNotice()
    {
        ToShowroom();
        Play.Run("click VehicleSelection VehicleSelection.NextVehicle");
        // The Sedan costs 3000, so buying it takes 5000 down to 2000 and saves its unlock flag (1)
        // and its index as the chosen vehicle.
        Assert.Contains("Sound: Purchase", Play.Run("click VehiclePanel P_VehicleSelection.Buy"));
        Assert.Equal(2000, Currency.CurrentMoney);
        Assert.Equal("2000", Play.Run("prefs MoneyAvailable").Trim());
        Assert.Equal("1", Play.Run("prefs Sedan(Clone)").Trim());
        Assert.Equal("1", Play.Run("prefs ChosenVehicle").Trim());
        Assert.Contains("Cost: \"Purchased\"", Play.Run("show"));

        Play.Run("click VehicleSelection VehicleSelection.NextVehicle");
        // The Truck costs 20000, more than the 2000 left, so no purchase sound plays and the
        // notice shows instead.
        Assert.DoesNotContain("Purchase", Play.Run("click VehiclePanel P_VehicleSelection.Buy"));
        Assert.True(Selection.PurchaseInfo.enabled);
        // The notice hides itself after about two seconds.
        Play.Run("wait 2.1");
        Assert.False(Selection.PurchaseInfo.enabled);
        Assert.Equal(2000, Currency.CurrentMoney);
        Assert.False(Selection.CurrentVehicle.GetComponent<LandVehicle>().IsUnlocked);
        // "(none)" means the unlock key was never written.
        Assert.Equal("(none)", Play.Run("prefs Truck(Clone)").Trim());
        Assert.Contains("Cost: \"Cost $20000\"", Play.Run("show"));
    }

    [Fact]
    public void UpgradeButtonsRiseUntilTheCap_PaidSavedAndShown_NothingWithoutTheMoney()
    {
        ToShowroom();
        // On entering the showroom the Upgrade tab is the active one and fully visible.
        Assert.Same(Play.On<PanelTween>("UIRoot/Upgrade"), P_MenuScreen.I.lastTabClicked);
        Assert.Equal(1, Play.Alpha("UIRoot/Upgrade"));
        // Each paid upgrade costs 500 whatever its size: speed goes 40 to 50 and money 5000 to
        // 4500.
        Play.Run("click VehiclePanel P_VehicleSelection.UpgradeSpeed 10");
        string screen = Play.Run("show");
        Assert.Contains("SpeedSlider: 0.5", screen);
        Assert.Contains("Money: \"$ 4500\"", screen);
        Assert.Equal("50", Play.Run("prefs Jeep(Clone)speed").Trim());
        // Speed stops at 60, so the second click reaches it and the third changes nothing and
        // costs nothing; money ends at 4000.
        Play.Run("click VehiclePanel P_VehicleSelection.UpgradeSpeed 10", "click VehiclePanel P_VehicleSelection.UpgradeSpeed 10");
        Assert.Equal("60", Play.Run("prefs Jeep(Clone)speed").Trim());
        Assert.Equal("4000", Play.Run("prefs MoneyAvailable").Trim());
        // Brakes go 30 to 60, which is the cap, so the +1 click is not charged; handling then goes
        // 40 to 45, and the two paid clicks bring money to 3000.
        Play.Run("click VehiclePanel P_VehicleSelection.UpgradeBrakes 30", "click VehiclePanel P_VehicleSelection.UpgradeBrakes 1");
        Assert.Equal("60", Play.Run("prefs Jeep(Clone)brakes").Trim());
        Play.Run("click VehiclePanel P_VehicleSelection.UpgradeHandling 5");
        Assert.Equal("45", Play.Run("prefs Jeep(Clone)handling").Trim());
        Assert.Equal("3000", Play.Run("prefs MoneyAvailable").Trim());

        // One below the 500 price, so the upgrade is refused and neither stat nor money changes.
        Currency.CurrentMoney = 499;
        Play.Run("click VehiclePanel P_VehicleSelection.UpgradeHandling 5");
        Assert.Equal(45, Selection.CurrentVehicle.GetComponent<LandVehicle>().Handling);
        Assert.Equal(499, Currency.CurrentMoney);

        // The capped speed survives a trip to the main menu and back.
        Play.Run("click VehiclePanel P_VehicleSelection.Home", "wait 0.1", "click MainMenuManager MainMenuManager.StartGame", "wait 2");
        Assert.Contains("SpeedSlider: 0.6", Play.Run("show"));
    }

    [Fact]
    public void PlayLeavesOnlyWithAnUnlockedVehicle_HomeMainMenuAndStore()
    {
        ToShowroom();
        // The Store tab fades in while the vehicle panel fades out.
        Play.Run("click VehiclePanel P_VehicleSelection.Store", "wait 1");
        Assert.Equal(1, Play.Alpha("UIRoot/Store"));
        Assert.Equal(0, Play.Alpha("UIRoot/VehiclePanel"));
        // With the locked Sedan selected, the panel's StartGame keeps the showroom scene.
        Play.Run("click VehicleSelection VehicleSelection.NextVehicle", "click VehiclePanel P_VehicleSelection.StartGame", "wait 0.1");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);
        // The selection's own PlayGame still loads SetUp.
        Play.Run("click VehicleSelection VehicleSelection.PlayGame", "wait 0.1");
        Assert.Equal("SetUp", Host.Scene);

        ToShowroom();
        // With the unlocked Jeep, StartGame loads SetUp.
        Play.Run("click VehiclePanel P_VehicleSelection.StartGame", "wait 0.1");
        Assert.Equal("SetUp", Host.Scene);
        ToShowroom();
        // Leaves twice through different buttons and re-enters once, to show that reloading the
        // menu raises no exception and does not duplicate the event tracer.
        string back = Play.Run("click VehicleSelection VehicleSelection.MainMenu", "wait 0.1", "click MainMenuManager MainMenuManager.StartGame", "wait 2",
            "click VehiclePanel P_VehicleSelection.Home", "wait 0.1");
        Assert.Equal("MainMenu", Host.Scene);
        Assert.DoesNotContain("Exception", back);
        Assert.Single(Object.FindObjectsOfType<Event_tracer>());
    }

    [Fact]
    public void TheSoundToggleHoldsOnBothScreens()
    {
        ToShowroom();
        // Muting pauses the global AudioListener and swaps the speaker sprite.
        Play.Run("click VehiclePanel P_VehicleSelection.ToggleSpeaker");
        Assert.True(AudioListener.pause);
        Assert.Equal("soundOFF", Play.On<UISprite>("VehiclePanel/Speaker").spriteName);
        // The level selection screen reads the same state, so its speaker starts off; toggling it
        // there unpauses audio.
        Play.Run("click VehiclePanel P_VehicleSelection.StartGame", "wait 0.2");
        var speaker = Play.On<UISprite>("LevelSelection/Speaker");
        Assert.Equal("soundOFF", speaker.spriteName);
        Play.Run("click LevelSelection P_LevelSelection.ToggleSpeaker");
        Assert.False(AudioListener.pause);
        Assert.Equal("soundON", speaker.spriteName);
    }

    [Fact]
    public void RightMouseOrbits_TheWheelZoomsWithinOneToTwenty()
    {
        ToShowroom();
        var camera = Host.Find("MainCamera").transform;
        // Holding the right button while X moves orbits the camera around the origin, which
        // changes x but keeps the distance at sqrt(40).
        Play.Run("mouse 1 down", "axis Mouse X 1", "wait 0.1", "axis Mouse X 0", "mouse 1 up");
        Assert.NotEqual(0, camera.position.x);
        Assert.Equal((float)System.Math.Sqrt(40), camera.position.magnitude, 3);

        // A scroll of 0.1 moves the camera 1 unit closer than sqrt(40).
        Play.Run("axis Mouse ScrollWheel 0.1", "wait 0.03", "axis Mouse ScrollWheel 0");
        Assert.Equal((float)System.Math.Sqrt(40) - 1, camera.position.magnitude, 3);
        // Larger scrolls are clamped, to 20 at the farthest and 1 at the closest.
        Play.Run("axis Mouse ScrollWheel -5", "wait 0.03");
        Assert.Equal(20, camera.position.magnitude, 3);
        Play.Run("axis Mouse ScrollWheel 5", "wait 0.03");
        Assert.Equal(1, camera.position.magnitude, 3);
    }

    [Fact]
    public void VehicleStatsPanelShowsStatsCostAndLock()
    {
        ToShowroom();
        var stats = Play.On<VehicleStats>("VehicleStats");
        // A stats panel on its own shows the starting speed and brakes as fractions, a 3000 cost
        // and the lock.
        Assert.Contains("[HUD] alpha 1\n  Speed: 0.4\n  Brakes: 0.3", Play.Run("show").Replace("\r", ""));
        Assert.Equal("Cost $3000", Play.On<UILabel>("UIRoot/HUD/Centre/CostLabel").text);
        Assert.True(Play.On<UISprite>("UIRoot/HUD/Centre/LockedSprite").enabled);
        Assert.True(Play.On<BoxCollider>("UIRoot/HUD/Centre/Buy").enabled);
        // AddSpeed(10) moves the slider from 0.4 to 0.5.
        stats.AddSpeed(10);
        Assert.Equal(0.5f, Play.On<UISlider>("UIRoot/HUD/Centre/Speed").value, 3);

        // Setting the flag alone does not refresh the labels; InitValues has to run after it.
        stats.VehicleUnlocked = true;
        stats.InitValues();
        Assert.Equal("Purchased", Play.On<UILabel>("UIRoot/HUD/Centre/CostLabel").text);
        Assert.False(Play.On<UISprite>("UIRoot/HUD/Centre/LockedSprite").enabled);
        Assert.False(Play.On<UILabel>("UIRoot/HUD/Centre/Buy/Label").enabled);
    }

    [Fact]
    public void VehicleContainerIsKeptAcrossScenes_OneCopyEach_FirstAtTheStart()
    {
        ToShowroom();
        var container = Play.On<VehicleContainer>("VehicleContainer");
        // The container holds three vehicles, and the first one is current and placed at the
        // origin.
        Assert.Equal(3, container.SelectableVehicles.Count);
        Assert.Same(container.SelectableVehicles[0], container.CurrentVehicle);
        Assert.Equal(Vector3.zero, container.CurrentVehicle.transform.position);
        Play.Run("click VehiclePanel P_VehicleSelection.StartGame", "wait 0.1");
        Assert.Equal("SetUp", Host.Scene);
        // The same container object is still there after SetUp loads, so it outlives the scene
        // change and is not duplicated.
        Assert.Same(container, Play.On<VehicleContainer>("VehicleContainer"));
    }
}
