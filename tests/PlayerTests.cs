/*
 * Plays levels with the jeep and checks fuel, health, score, timer, pick-ups and the steering
 * wheel through their components and HUD widgets. Most tests call Play.ToSetUp(true), so any level
 * button can be clicked, and then Play.StartLevel. The hit and enter commands send collisions and
 * trigger entries to the jeep's Body object.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Looked up on every access, so it finds whatever Jeep(Clone) exists at that moment.
    /// </summary>
    static GameObject Body => Host.Find("Jeep(Clone)/Body");

    [Fact]
    public void FuelBurnsInUse_HudBar_PickUpsRefillUpToTheStart_Infinite_EmptyFails()
    {
        Play.ToSetUp(true);
        var fuel = Body.GetComponent<Fuel>();
        // Outside a level, two seconds of waiting burn no fuel.
        Play.Run("wait 2");
        Assert.Equal(100, fuel.RemainingFuel);
        Play.StartLevel(3);
        Play.Run("wait 2");
        // Two seconds in level 3 burn between 0.9 and 1.2 units.
        Assert.InRange(fuel.RemainingFuel, 98.8f, 99.1f);
        // The bar shows fuel as a 0 to 1 fraction, so 99 reads 0.99.
        Assert.Equal(fuel.RemainingFuel / 100, Play.On<UISlider>("HUD/Fuel").value, 2);
        // A can adds 30 (10 becomes 40 in the money test), so from about 99 the tank is capped at
        // 100 and the can hides.
        Play.Run("enter Jeep(Clone)/Body FuelCan");
        Assert.Equal(100, fuel.RemainingFuel);
        Assert.False(Host.Find("FuelCan").activeSelf);
        fuel.RemainingFuel = 50;
        fuel.AddFuel(30);
        Assert.Equal(80, fuel.RemainingFuel);

        // With InfiniteFuel on, a second passes and the tank stays at 80.
        fuel.InfiniteFuel = true;
        Play.Run("wait 1");
        Assert.Equal(80, fuel.RemainingFuel);
        fuel.InfiniteFuel = false;
        // 0.01 runs out within 0.1 s: the level fails, fuel clamps to 0, stops being used and its
        // bar hides.
        fuel.RemainingFuel = 0.01f;
        Assert.Contains("Analytics: Level Failed -1", Play.Run("wait 0.1"));
        Assert.Equal(0, fuel.RemainingFuel);
        Assert.False(fuel.IsUsingFuel);
        Assert.False(Play.On<UISlider>("HUD/Fuel").gameObject.activeSelf);
        // Retry refills the tank, and 3 s later a little has burned again.
        Play.Run("click Failure P_FailureScreen.Retry", "wait 3");
        Assert.InRange(fuel.RemainingFuel, 99, 99.9f);
    }

    [Fact]
    public void DamageFromHits_OneSecondCover_DamageAndFireEffects_ExplosionAndFailureAtZero()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        var health = Body.GetComponent<PlayerHealth>();
        // An EndOfArea hit at value 10 costs 20, so health goes from 100 to 80 and the bar reads
        // 0.8.
        Play.Run("hit Jeep(Clone)/Body EndOfArea 10");
        Assert.Equal(80, health.CurrentHealth);
        Assert.Equal(0.8f, Play.On<UISlider>("HUD/Health").value, 3);
        // A second hit within a second falls inside the cover and costs nothing.
        Play.Run("hit Jeep(Clone)/Body EndOfArea 10");
        Assert.Equal(80, health.CurrentHealth);
        Play.Run("wait 1.1", "hit Jeep(Clone)/Body EndOfArea 10");
        Assert.Equal(60, health.CurrentHealth);
        Assert.True(Host.Find("Jeep(Clone)/Body/Smoke").activeSelf);
        // The 13 hit costs 33.8, which is 20 × (13/10)², so health goes from 60 to 26.2; at this
        // level the smoke gives way to fire.
        Play.Run("wait 1.1", "hit Jeep(Clone)/Body EndOfArea 13");
        Assert.Equal(26.2f, health.CurrentHealth, 3);
        Assert.False(Host.Find("Jeep(Clone)/Body/Smoke").activeSelf);
        Assert.True(Host.Find("Jeep(Clone)/Body/Fire").activeSelf);

        // A 20 hit takes health to 0, never below, and within a second the explosion plays and the
        // failure panel is fully shown.
        string died = Play.Run("wait 1.1", "hit Jeep(Clone)/Body EndOfArea 20", "wait 1");
        Assert.Equal(0, health.CurrentHealth);
        Assert.Contains("Sound: Explosion", died);
        Assert.NotNull(Host.Find("Explosion(Clone)"));
        Assert.Equal(1, Play.Alpha("UIRoot/Failure"));
    }

    [Fact]
    public void Health_EachTaggedObstacleCostsItsOwn_InstantDeathIgnoresTheCover_OtherTagsNothing()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        var health = Body.GetComponent<PlayerHealth>();
        // For each tag, the health lost at hit value 10 and the score penalty; Coin costs neither.
        foreach (var (other, loss, penalty) in new[] { ("Cone", 5, 50), ("TrafficCar", 10, 50), ("EndOfArea", 20, 100), ("Coin", 0, 0) })
        {
            float before = health.CurrentHealth, score = ScoreManager.I.StartingScore;
            Play.Run("hit Jeep(Clone)/Body " + other + " 10");
            Assert.Equal(before - loss, health.CurrentHealth);
            // The extra 1 allows for the per-second score drain between the read and the hit.
            Assert.InRange(score - ScoreManager.I.StartingScore, penalty, penalty + 1);
            Play.Run("wait 1.1");
        }
        // Hazard kills at once, even right after another hit inside the cover.
        Play.Run("hit Jeep(Clone)/Body TrafficCar 10", "hit Jeep(Clone)/Body Hazard 1");
        Assert.Equal(0, health.CurrentHealth);
    }

    [Fact]
    public void ScoreDrains150ASecondWhilePlaying_PenaltiesTaken_NeverBelowZero()
    {
        Play.ToSetUp(true);
        Play.Run("wait 1");
        Assert.Equal(0, ScoreManager.I.StartingScore);
        Play.StartLevel(3);
        float start = ScoreManager.I.StartingScore;
        Play.Run("wait 2");
        // The drain is 150 a second, so two seconds take 300.
        Assert.Equal(start - 300, ScoreManager.I.StartingScore, 0);
        // A loss larger than the score clamps it to 0, and the drain keeps it there.
        ScoreManager.I.LoseScore(60000);
        Assert.Equal(0, ScoreManager.I.StartingScore);
        Play.Run("wait 1");
        Assert.Equal(0, ScoreManager.I.StartingScore);
    }

    [Fact]
    public void TheTimerCountsDownAsMinutesAndSeconds_TimeUpFails_UntimedHidesIt()
    {
        Play.ToSetUp(true);
        Play.StartLevel(1);
        Play.Run("wait 1");
        // One second into level 1 the label reads 1 minute 28 seconds; within another 89 s time is
        // up and counting stops.
        Assert.Equal("01 28", Play.On<UILabel>("HUD/TimerLabel").text);
        Assert.True(Play.On<UILabel>("HUD/TimerLabel").enabled);
        Assert.Contains("Analytics: Level Failed -1", Play.Run("wait 89"));
        Assert.False(Timer.I.canCount);

        Play.Run("click Failure P_FailureScreen.LevelSelection");
        Play.StartLevel(3);
        // Level 3 is untimed, so its label is disabled.
        Assert.False(Play.On<UILabel>("HUD/TimerLabel").enabled);
    }

    [Fact]
    public void MoneyFuelAndCarPickUps()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        // A coin adds 250 to the 5000 start, saves it under MoneyAvailable and shows it on both
        // labels.
        Play.Run("enter Jeep(Clone)/Body Coin");
        Assert.Equal(5250, Currency.CurrentMoney);
        Assert.Equal("5250", Play.Run("prefs MoneyAvailable").Trim());
        Assert.Equal("5250", Play.On<UILabel>("HUD/Money").text);
        Assert.Equal("5250", Play.On<UILabel>("LevelSelection/Money").text);
        // The popup appears 2 units above the coin, which stays in place but hidden, with its map
        // icon off.
        Assert.Equal(new Vector3(5, 2, 10), Host.Find("MoneyPopUp(Clone)").transform.position);
        Assert.False(Host.Find("Coin").activeSelf);
        Assert.Equal(new Vector3(5, 0, 10), Host.Find("Coin").transform.position);
        Assert.False(Play.On<KGFMapIcon>("Coin").IsVisible);
        Body.GetComponent<Fuel>().RemainingFuel = 10;
        Play.Run("enter Jeep(Clone)/Body FuelCan");
        Assert.Equal(40, Body.GetComponent<Fuel>().RemainingFuel, 1);
        Play.Run("enter Jeep(Clone)/Body BonusCar");
        Assert.False(Host.Find("BonusCar").activeSelf);
        // The hidden coin reports no contact on a second entry and adds nothing.
        Assert.Contains("no contact", Play.Run("enter Jeep(Clone)/Body Coin"));
        Assert.Equal(5250, Currency.CurrentMoney);
    }

    [Fact]
    public void ATouchOnTheWheelTurnsItClampedToTheMaximum_ReleasedItReturnsToZero()
    {
        Play.ToSetUp();
        var wheel = Play.On<WheelRotation>("SteeringWheel");
        // A touch beginning at (600, 178) misses the wheel, so the angle stays 0.
        Play.Run("touch 0 Began 600 178", "touch 0 Moved 700 78");
        Assert.Equal(0, wheel.GetAngle());
        Play.Run("touch 0 Began 248 178", "touch 0 Moved 248 228");
        Assert.Equal(-26.565f, wheel.GetAngle(), 2);
        Play.Run("touch 0 Moved 248 78");
        // Dragging further clamps the turn at 30.
        Assert.Equal(30, wheel.GetAngle(), 3);
        Play.Run("touch 0 Ended 248 78", "wait 0.034");
        Assert.Equal(1, wheel.num_to_send, 3);
        Play.Run("wait 0.2");
        // Within 0.2 s of release the wheel is back at 0.
        Assert.Equal(0, wheel.GetAngle());
    }
}
