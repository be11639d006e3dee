/*
 * Checks world behaviour in the SetUp scene, reached through Play.ToSetUp: walkers that loop
 * waypoints, traffic that wraps, road spawn nodes, taxi objectives, flashing lights, scene props,
 * the trailer hitch, and the helpers Searcher, RandomUtility, ALRORIOList, PerT and the
 * GameManager singleton. Each test reads state through Host and Play after scripted waits, clicks,
 * keys or moves, and then asserts on object positions, flags or printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void WalkersLoopTheirWaypoints_TrafficLoopsBack_RoadPieceSpawnNode_TaxiFares()
    {
        Play.ToSetUp();
        var walker = Host.Find("Walker").transform;
        string walked = Play.Run("wait 9.5");
        // The walker's waypoint index passes 2 of a 3-point route and later returns to 0, which
        // shows it loops.
        Assert.Contains(" CW 2 MaxWP 3", walked);
        Assert.Contains(" CW 0 MaxWP 3", walked.Substring(walked.IndexOf(" CW 2")));
        Assert.True(Vector3.Distance(walker.position, new Vector3(10, 0, 10)) < 4.01f);

        var traffic = Host.Find("TrafficCar").transform;
        Assert.True(traffic.position.z > 50);
        // Entering the EndOfArea trigger sends the traffic car back to its start at (-6,0,0).
        Play.Run("enter TrafficCar EndOfArea");
        Assert.Equal(new Vector3(-6, 0, 0), traffic.position);

        var road = Play.On<RoadSegmentManager>("RoadPiece/Spawner");
        Assert.Equal(new[] { "Node0", "Node1" }, road.SpawnPoints.Select(n => n.name));
        // Spawn nodes are hidden, and the chosen one is taken from them.
        Assert.All(road.SpawnPoints, n => Assert.False(n.GetComponent<MeshRenderer>().enabled));
        Assert.Contains(road.ChosenSpawnPoint, road.SpawnPoints);

        var taxi = Play.On<TaxiPickUp>("Taxi");
        var points = GameObject.FindGameObjectsWithTag("TaxiPassengerPoint").Select(p => p.transform.position).ToList();
        Assert.Equal(2, taxi.ActiveObjectives.Count);
        // Two objectives each stand on a different TaxiPassengerPoint; they are kinematic and not
        // shown on the map.
        Assert.Equal(2, taxi.ActiveObjectives.Select(o => o.transform.position).Distinct().Count(p => points.Contains(p)));
        Assert.All(taxi.ActiveObjectives, o => Assert.True(o.GetComponent<Rigidbody>().isKinematic && !o.GetComponent<KGFMapIcon>().IsVisible));
        taxi.PoolObjective();
        // Pooling moves every objective to the origin and leaves one child under PassengerSpot.
        Assert.All(taxi.ActiveObjectives, o => Assert.Equal(Vector3.zero, o.transform.position));
        Assert.Single(Host.Find("PassengerSpot").GetComponentsInChildren<Transform>().Skip(1));
    }

    [Fact]
    public void Props_LightsRotateRoadObjectsTurretTrailerTraceAndSpot()
    {
        // Play.Start prints the names of the tracked events.
        Assert.Contains("More Games\nGame Started\nGame Ended\nLevel Complete\nLevel Failed", Play.Start());
        Play.ToSetUp();
        Assert.NotNull(Host.Find("Event_Tracer"));
        Light one = Play.On<Light>("PoliceCar/Light1"), two = Play.On<Light>("PoliceCar/Light2");
        bool first = one.enabled;
        // The two police lights alternate, one on while the other is off, and they flip within 0.2
        // s.
        Assert.NotEqual(first, two.enabled);
        Play.Run("wait 0.2");
        Assert.Equal(!first, one.enabled);
        Play.Run("click PoliceCar EmergencyLights.ToggleLights", "wait 0.5");
        Assert.False(Play.On<EmergencyLights>("PoliceCar").isLightsOn);
        // With the lights toggled off, the flashing stops and the state holds.
        bool stopped = one.enabled;
        Play.Run("wait 0.5");
        Assert.Equal(stopped, one.enabled);
        Play.Run("click PoliceCar EmergencyLights.ToggleLights", "wait 0.1");
        Assert.True(Play.On<EmergencyLights>("PoliceCar").isLightsOn);

        Assert.InRange(Host.Find("Windmill").transform.eulerAngles.y, 40, 360);
        Assert.False(Host.Find("RoadBlock").activeSelf);
        Assert.True(Host.Find("EndOfLevel").activeSelf);
        Assert.True(Vector3.Distance(Vector3.right, Host.Find("Tank/Turret").transform.forward) < 0.05f);
        // With the turret facing +x, the angle check finds no target.
        Play.Run("click Tank FuryArmyRoadMadness.CheckAngle");
        Assert.False(Play.On<FuryArmyRoadMadness>("Tank").GotTarget);
        // Pressing Q hitches a trailer whose joint connects to the Jeep's body.
        Play.Run("key Q");
        var joint = Play.On<ConfigurableJoint>("Trailer(Clone)");
        Assert.Same(Play.On<Rigidbody>("Jeep(Clone)"), joint.connectedBody);
    }

    /// <summary>
    /// A minimal subclass used to test the list's registration.
    /// </summary>
    class Unit : ALRORIOList<Unit> { }

    [Fact]
    public void Helpers_SearcherExtensionsRandomTimerListAndTheSingletonGuard()
    {
        Play.ToSetUp();
        var coin = Host.Find("Coin");
        var body = PlayerController.I.transform;
        // The coin is found inside radius 1 around itself, and also from 4 units away with a last
        // argument of 10 but not of 1.
        Assert.Equal(new[] { coin.GetComponent<PickUpMoney>() }, Searcher.FindAllTInsideSphere<PickUpMoney>(new Vector3(5, 0, 11), 1, 0));
        Assert.Equal(new[] { coin.GetComponent<PickUpMoney>() }, Searcher.FindExplosionVictims<PickUpMoney>(new Vector3(5, 0, 7), 4, 10));
        Assert.Empty(Searcher.FindExplosionVictims<PickUpMoney>(new Vector3(5, 0, 7), 4, 1));
        // Placing the cone between the centre and the coin removes the coin from the victims.
        Play.Run("move Cone 5 0 8.5");
        Assert.Empty(Searcher.FindExplosionVictims<PickUpMoney>(new Vector3(5, 0, 7), 4, 10));
        Assert.Equal(new[] { coin.GetComponent<BoxCollider>() }, Searcher.FindAllTInsideSphereAsU<PickUpMoney, BoxCollider>(new Vector3(0, 0, 10), 8, 0));
        // Out of the colliders near (0,0,10), the closest one with a KGFMapIcon to (4,0,10) is the
        // coin.
        Assert.True(Searcher.GetClosestItemOfType(Physics.OverlapSphere(new Vector3(0, 0, 10), 8), new Vector3(4, 0, 10), out KGFMapIcon icon));
        Assert.Equal("Coin", icon.name);
        Assert.Same(Host.Find("Jeep(Clone)").transform, Searcher.GetRootOfGameObject(Host.Find("Jeep(Clone)/Body/Fire").transform));
        Assert.Same(Host.Find("Jeep(Clone)").transform, Searcher.FindUp<Rigidbody>(body));
        Assert.Same(PlayerController.I, Searcher.FindOnUnit<PlayerController>(body, "no player"));
        // FindOnUnit throws when the unit lacks the requested component.
        Assert.Throws<System.Exception>(() => Searcher.FindOnUnit<Light>(body, "no light"));

        Assert.IsType<PickUpMoney>(coin.GetInterface<ICollectable>());
        // GetInterface accepts an interface type but throws for a class type.
        Assert.Throws<System.SystemException>(() => coin.GetInterface<PickUpMoney>());
        Assert.Throws<System.IndexOutOfRangeException>(() => new int[0].Rand());
        Assert.Equal(12, RandomUtility.RandomAlphaNumericString().Length);
        // Fifty draws all stay within -2 to 2.
        Assert.All(Enumerable.Range(0, 50), _ => Assert.InRange(RandomUtility.RandomMinusToPositive(2), -2, 2));

        var unit = new GameObject("Unit").AddComponent<Unit>();
        Assert.Contains(unit, Unit.ActiveUnits);
        // Disabling a unit removes it from ActiveUnits but keeps it in Units.
        unit.enabled = false;
        Assert.DoesNotContain(unit, Unit.ActiveUnits);
        Assert.Contains(unit, Unit.Units);
        var timer = new GameObject("PerT").AddComponent<PerT>();
        System.Threading.Thread.Sleep(30);
        // After a 30 ms sleep, TimeSec reports at least 0.02 s.
        Assert.InRange(timer.TimeSec, 0.02f, 5);

        var manager = GameManager.I;
        Play.Run();
        new GameObject("Second").AddComponent<GameManager>();
        Assert.Contains("is instantiating a singleton that has already been declared, of type GameManager", Play.Printed);
        Assert.Same(manager, GameManager.I);
    }
}
