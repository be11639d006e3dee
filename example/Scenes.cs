/*
 * Registers the game's three scenes with Host as builder methods and fills in the game's
 * components from code. Obj, Add, Panel, Label and At create objects and place them. Each builder
 * then sets the component fields directly, or through Host.Set with the member name as a string.
 * Host.Prefab wraps objects that the game later spawns. The showroom and SetUp build their
 * vehicles in the same order, so a saved vehicle index means the same vehicle in both scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;

/// <summary>
/// The game's three scenes in build order, built in code from the game's classes with the fields the
/// Inspector would hold. The servers' addresses point at the stubs/server files beside the program.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Base address for the stub files; the builders append names such as "adsettings.json" and
    /// "blacklist.json".
    /// </summary>
    const string Server = "file://server/";

    public static void Register()
    {
        Application.bundleIdentifier = "com.example.carparking";
        // Methods are passed, not objects, so nothing in the scenes is built during registration.
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("VehicleSelection-Lorridor", Showroom);
        Host.AddScene("SetUp", SetUp);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        // The tag is set in the initializer and defaults to "Untagged".
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        // The parent is set before SetActive, so an object created with active false starts hidden
        // under its parent.
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Add creates a new object but returns only the component; callers use .gameObject to reach
    /// the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component =>
        Obj(name, parent, tag).AddComponent<T>();

    /// <summary>
    /// Each screen object carries a UIPanel next to its screen component, and Show finds screens
    /// through that UIPanel.
    /// </summary>
    static T Panel<T>(string name, GameObject root) where T : Component
    {
        var g = Obj(name, root);
        g.AddComponent<UIPanel>();
        return g.AddComponent<T>();
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        var label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// At returns the same object so that placement can be chained with AddComponent.
    /// </summary>
    static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static void MainMenu()
    {
        // The menu object is both the parent of MoreGames and Logo and the manager's
        // MainMenuObject.
        var menu = Obj("Menu");
        Obj("MoreGames", menu, "MoreGames");
        Obj("Logo", menu, "SponsorBranding").AddComponent<UIButtonScale>();
        var manager = Add<MainMenuManager>("MainMenuManager");
        manager.MoreGamesURL = "http://www.arcade-portal.example/more-games";
        manager.FaceBookURL = "https://www.facebook.com/pages/Arcade-Portal/000000000000000";
        // The loading screen is created inactive.
        manager.LoadingScreenObject = Obj("LoadingScreen", active: false);
        manager.MainMenuObject = menu;
        var web = Add<WebCheckGameObject>("WebCheck");
        web.GameName = "CarParking";
        // A web build reads the address of the page it runs in.
        web.CheckSiteURL = Application.absoluteURL != "";
        // Three loaders are built, one per load type, named "SceneManager", "SceneManagerAsync"
        // and "SceneManagerAdditive". All three point at the showroom scene, so a click can pick a
        // load type by object name.
        foreach (var type in new[] { SceneManager.SceneLoadType.Instant, SceneManager.SceneLoadType.Async, SceneManager.SceneLoadType.Additive })
        {
            var loader = Add<SceneManager>(type == SceneManager.SceneLoadType.Instant ? "SceneManager" : "SceneManager" + type);
            loader.TypeOfSceneLoading = type;
            loader.sceneName = "VehicleSelection-Lorridor";
            loader.SponsorURL = "http://www.arcade-portal.example/?utm_source=carparking";
        }
        // JalbeRex rides on the tracer, which keeps itself across scenes: built with the first MainMenu only.
        if (GameObject.Find("Event_Tracer") == null)
        {
            var tracer = Obj("Event_Tracer");
            tracer.AddComponent<Event_tracer>();
            tracer.AddComponent<Events_caller>();
            tracer.AddComponent<JalbeRex>();
        }
        var ads = Obj("UGHAdNetwork");
        // The ad settings come from the stub file beside the program.
        ads.AddComponent<UGHAdNetwork>().URL = Server + "adsettings.json";
        ads.AddComponent<UGHAdNetworkTest>();
    }

    static GameObject ShowroomVehicle(string name, int cost, int speed)
    {
        var vehicle = Obj(name).AddComponent<LandVehicle>();
        vehicle.gameObject.AddComponent<Rigidbody>();
        // Each stat gets three members: for speed 50, "_speed" is 50, "_maxSpeed" is 70 and
        // "_speedCost" is 500. The same holds for brakes and handling, since the first letter is
        // capitalised to build the max name.
        foreach (var stat in new[] { "speed", "brakes", "handling" })
        {
            Host.Set(vehicle, "_" + stat, speed);
            Host.Set(vehicle, "_max" + char.ToUpper(stat[0]) + stat.Substring(1), speed + 20);
            Host.Set(vehicle, "_" + stat + "Cost", 500);
        }
        Host.Set(vehicle, "vehicleCost", cost);
        // The showroom keeps the object that Host.Prefab returns.
        return Host.Prefab(vehicle.gameObject);
    }

    static void Showroom()
    {
        // The Jeep costs 0, and the Sedan and the Truck cost 3000 and 20000. The array order is
        // the vehicle index.
        var vehicles = new[] { ShowroomVehicle("Jeep", 0, 40), ShowroomVehicle("Sedan", 3000, 50), ShowroomVehicle("Truck", 20000, 60) };
        var start = Obj("StartingPosition", tag: "StartingPosition");
        // The pool sits 100 units below the origin.
        var pool = At(Obj("Pool"), 0, -100, 0);
        var ui = Obj("UIRoot");

        var panel = Panel<P_VehicleSelection>("VehiclePanel", ui);
        var panelObject = panel.gameObject;
        // Each of the six sliders is its own child object, set on the panel by member name.
        foreach (var slider in new[] { "SpeedSlider", "BrakesSlider", "HandlingSlider", "SpeedMaxLine", "BrakesMaxLine", "HandlingMaxLine" })
            Host.Set(panel, slider, Add<UISlider>(slider, panelObject));
        Host.Set(panel, "LockedSprite", Add<UISprite>("Locked", panelObject));
        Host.Set(panel, "CostLabel", Label("Cost", panelObject));
        Host.Set(panel, "BuyButton", Obj("Buy", panelObject));
        Host.Set(panel, "CurrentMoneyLabel", Label("Money", panelObject));
        panel.PlayButton = Add<UIButton>("Play", panelObject);
        // A collider is given to Play, and Click refuses objects whose Collider is disabled.
        panel.PlayButton.gameObject.AddComponent<BoxCollider>();
        panel.Speakers = new[] { Add<UISprite>("Speaker", panelObject) };
        panel.purchaseSound = new AudioClip { name = "Purchase" };

        var tabs = Panel<P_MenuScreen>("MenuScreen", ui);
        var upgrade = Obj("Upgrade", ui);
        upgrade.AddComponent<UIPanel>();
        // The upgrade panel gets a PanelTween as the menu screen's UpgradePanel; the Store panel
        // below gets no fields.
        tabs.UpgradePanel = upgrade.AddComponent<PanelTween>();
        Panel<P_Store>("Store", ui);

        // The objects VehicleStats finds by path.
        var statsPanel = Obj("HUD", ui);
        statsPanel.AddComponent<UIPanel>();
        // Nesting builds paths such as HUD/Centre/Speed and HUD/Centre/Buy/Label.
        var centre = Obj("Centre", statsPanel);
        foreach (var slider in new[] { "Speed", "Brakes", "Handling" }) Add<UISlider>(slider, centre);
        Label("CostLabel", centre);
        Add<UISprite>("LockedSprite", centre);
        var buy = Obj("Buy", centre);
        buy.AddComponent<BoxCollider>();
        buy.AddComponent<UISprite>();
        Label("Label", buy, "Buy");
        Obj("SelectVehicle", centre);
        var stats = Add<VehicleStats>("VehicleStats");
        stats.Speed = 40;
        stats.Brakes = 30;
        stats.Handling = 35;
        stats.CostOfVehicle = 3000;

        var selection = Add<VehicleSelection>("VehicleSelection");
        selection.AvailableVehicles = vehicles;
        selection.PoolLocation = pool.transform;
        selection.VehicleStartingPosition = start.transform;
        // PurchaseInfo starts disabled, so Show leaves it out until it is enabled.
        selection.PurchaseInfo = Label("PurchaseInfo", panelObject, "Not enough money");
        selection.PurchaseInfo.enabled = false;
        selection.ChosenVehicleLabel = Label("Chosen", panelObject);
        selection.infoDialogTimer = 2;
        selection.VehicleRotationSpeed = 30;

        var manager = Obj("SceneManager");
        // The scene manager is handed the selection built just above.
        manager.AddComponent<VehicleSelectionSceneManager>().vehicleSelection = selection;
        manager.AddComponent<GuiManager>();

        // The camera sits at (0, 2, -6) and orbits the starting position.
        var camera = At(Obj("MainCamera", tag: "MainCamera"), 0, 2, -6);
        camera.AddComponent<Camera>();
        camera.AddComponent<MouseOrbitInfiniteRotateZoom>().target = start.transform;
        // The container holds the same vehicle array as the selection.
        Add<VehicleContainer>("VehicleContainer").AvailableVehicles = vehicles;
    }

    static LevelSettings Level(LevelSettings.EndOfLevelTypes end, float seconds, float missileGap, string message) =>
        new LevelSettings { EndOfLevelType = end, TimeToCompleteLevel = seconds, ActualLevelMessage = message, Missiles = { TimeBetweenMissiles = missileGap } };

    /// <summary>A drivable vehicle: the root carries the body the player drives.</summary>
    static GameObject Drivable(string name)
    {
        var root = Obj(name);
        root.AddComponent<Rigidbody>();
        var body = Obj("Body", root, "Player");
        // The body child, tagged "Player", carries the collider, a second Rigidbody and all the
        // driving, fuel, health and pick-up components.
        body.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
        body.AddComponent<Rigidbody>();
        body.AddComponent<VehicleParent>();
        var fuel = body.AddComponent<Fuel>();
        fuel.FuelBurnRate = 0.5f;
        fuel.StartingFuel = 100;
        var health = body.AddComponent<PlayerHealth>();
        health.MaxHealth = 100;
        // Health states run from 100 at full down to 60 for damaged and 30 for on fire; smoke and
        // fire start inactive.
        health.DamagedHealth = 60;
        health.CarOnFireHealth = 30;
        health.CarDamaged = Obj("Smoke", body, active: false);
        health.CarFire = Obj("Fire", body, active: false);
        health.CarExplosions = new[] { Host.Prefab(Obj("Explosion")) };
        health.ExploisionSounds = new[] { new AudioClip { name = "Explosion" } };
        body.AddComponent<PlayerController>();
        body.AddComponent<ObjectivePickUp>();
        body.AddComponent<PickUps>();
        return Host.Prefab(root);
    }

    static void SetUp()
    {
        // These are local aliases that keep the level table short.
        var Parking = LevelSettings.EndOfLevelTypes.Parking;
        var TriggerEnter = LevelSettings.EndOfLevelTypes.TriggerEnter;
        // LevelManager indexes this array by the current level number, so the order is the play
        // order. A time of 0 means untimed, so levels 1 and 4 have no clock.
        Add<LevelManager>("LevelManager").Levels = new[]
        {
            Level(Parking, 0, 0.1f, "Park in the marked bay"),
            Level(TriggerEnter, 90, 0.2f, "Reach the bay before the time runs out"),
            Level(Parking, 120, 0.1f, "Park facing either way"),
            Level(TriggerEnter, 0, 0.3f, "Drive into the bay"),
            Level(Parking, 60, 0.05f, "Park before the missiles land"),
            Level(TriggerEnter, 45, 0.1f, "Last level: reach the bay"),
        };
        var start = Obj("LevelStart");
        // The traffic car at x = -6 lines up with EndOfArea at the same x, 100 units ahead.
        var traffic = At(Obj("TrafficCar", tag: "AI"), -6, 0, 0);
        traffic.AddComponent<BoxCollider>();
        traffic.AddComponent<DrivingTrafficEffect>().Speed = 8;
        At(Obj("EndOfArea"), -6, 0, 100).AddComponent<BoxCollider>();
        var creator = Add<LevelCreatorTool>("LevelCreatorTool");
        creator.StartingPosition = start;
        creator.TrafficAI.Add(traffic);

        var ui = Obj("UIRoot");
        var hud = Panel<P_HUD>("HUD", ui);
        hud.Slider_Health = Add<UISlider>("Health", hud.gameObject);
        hud.Slider_Boost = Add<UISlider>("Boost", hud.gameObject);
        hud.Slider_Fuel = Add<UISlider>("Fuel", hud.gameObject);
        hud.TimerLabel = Label("TimerLabel", hud.gameObject);
        // The timer label carries its own tag.
        hud.TimerLabel.tag = "TimerLabel";
        hud.ParkingMessage = Label("ParkingMessage", hud.gameObject);
        hud.MoneyLabel = Label("Money", hud.gameObject);
        hud.MiniMap = new[] { Obj("MiniMapCamera") };
        hud.FuelInUpdate = true;

        var levelSelection = Panel<P_LevelSelection>("LevelSelection", ui);
        levelSelection.MoneyLabel = Label("Money", levelSelection.gameObject);
        levelSelection.Speakers = new[] { Add<UISprite>("Speaker", levelSelection.gameObject) };
        levelSelection.LevelTable = Obj("LevelTable", levelSelection.gameObject);
        // With three per line, the six levels' buttons lay out in two rows.
        levelSelection.LevelTable.AddComponent<UIGrid>().maxPerLine = 3;
        // The level button template has no parent. Its "Best" title label starts disabled.
        var button = Obj("Level");
        button.AddComponent<UIButton>();
        var levelButton = button.AddComponent<LevelButton>();
        Label("Label", button);
        levelButton.LevelScoreLabel = Label("Score", button);
        levelButton.HighScoreTitleLabel = Label("HighScore", button, "Best");
        levelButton.HighScoreTitleLabel.enabled = false;
        levelSelection.LevelPrefab = Host.Prefab(button);
        // The advert texture is created here because CrossPromo later takes it as its image.
        var advert = Add<UITexture>("Advert", levelSelection.gameObject);

        var loading = Panel<P_LoadingScreen>("LoadingScreen", ui);
        loading.Shutter = Obj("Shutter", loading.gameObject);
        loading.Shutter.AddComponent<TweenPosition>().to = new Vector3(0, 800, 0);
        Panel<P_Menu>("Menu", ui);
        var success = Panel<P_SuccessScreen>("Success", ui);
        success.ScoreLabel = Label("Score", success.gameObject);
        success.MoneyEarnedLabel = Label("MoneyEarned", success.gameObject);
        Panel<P_FailureScreen>("Failure", ui);
        Panel<P_GameCompletedScreen>("GameCompleted", ui);
        Panel<P_SiteBlockedWindow>("SiteBlocked", ui);
        Panel<P_Options>("Options", ui);
        Panel<P_PaintScreen>("Paint", ui);
        Panel<P_WheelsScreen>("Wheels", ui);
        var rate = Panel<RateThisApp>("RateThisApp", ui);
        rate.RatingLabel = Label("RatingLabel", rate.gameObject, "Enjoying the game? Rate it!");
        rate.RatingList = Add<UIPopupList>("RatingList", rate.gameObject);
        rate.RatingList.value = "5 Star";

        // The map is kept so that it can be given to the vehicle controller as kgf.
        var map = Add<KGFMapSystem>("Map");
        Add<MobileInputGet>("MobileInput");
        var camera = Obj("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();
        var vehicles = Add<VehicleController>("VehicleController");
        vehicles.gameObject.AddComponent<MobileInputManager>();
        vehicles.kgf = map;
        // The same order as the showroom's vehicles, since the saved choice is an index.
        vehicles.AvailableVehicles = new List<GameObject> { Drivable("Jeep"), Drivable("Sedan"), Drivable("Truck") };

        Add<GameManager>("GameManager").SelectedGameMode = GameManager.GameMode.Parking;
        Add<ParkingManager>("ParkingManager").CurrentParkingRequired = ParkingManager.ParkingType.Normal;
        // The end spot sits at z = 40 with a 3 by 2 by 5 collider, a map icon and a "P" label.
        var spot = At(Obj("EndOfLevel"), 0, 0, 40);
        spot.AddComponent<ParkingSpot>();
        spot.AddComponent<MeshRenderer>();
        spot.AddComponent<BoxCollider>().size = new Vector3(3, 2, 5);
        spot.AddComponent<KGFMapIcon>();
        Label("Label", spot, "P");
        Add<ScoreManager>("ScoreManager");
        Add<CurrencyManager>("CurrencyManager");
        Add<Timer>("Timer");
        Add<GameProtection>("GameProtection").FTPBlackListLocation = Server + "blacklist.json";
        var missiles = Add<MissileAvoidance>("MissileAvoidance");
        // The component is added to the object that Host.Prefab returns; the trailer and the fare
        // are handled the same way.
        missiles.Missile = Host.Prefab(Obj("Missile"));
        missiles.Missile.AddComponent<MissileBomb>();
        missiles.AirRaidSiren = new AudioClip { name = "AirRaidSiren" };
        var promo = Add<CrossPromo>("CrossPromo");
        promo.Url_Android = Server + "crosspromo.json";
        promo.TimeToNextAd = 5;
        promo.ImageTexture = new[] { advert };
        Add<DebugConsole>("DebugConsole");
        var wheel = Add<WheelRotation>("SteeringWheel");
        wheel.maximumAngle = 30;
        wheel.wheelTexture = new Texture2D(256, 256);
        var trailer = Host.Prefab(Obj("Trailer"));
        trailer.AddComponent<ConfigurableJoint>();
        Add<TrailerTest>("TrailerTest").trailer = trailer;

        // Pick-ups, and the objective pick-ups that hide the end spot until they are collected.
        var coin = At(Obj("Coin", tag: "PickUp"), 5, 0, 10).AddComponent<PickUpMoney>();
        // The coin is worth 250, and its pop-up label reads "+250".
        coin.PickUpValue = 250;
        coin.PickUpLabel = Obj("MoneyPopUp");
        Label("Label", coin.PickUpLabel, "+250");
        Host.Prefab(coin.PickUpLabel);
        var fuelCan = At(Obj("FuelCan", tag: "PickUp"), -5, 0, 10).AddComponent<PickUpFuel>();
        fuelCan.PickUpValue = 30;
        fuelCan.PickUpSound = new AudioClip { name = "FuelPickUp" };
        var bonus = At(Obj("BonusCar", tag: "PickUp"), 0, 0, 20).AddComponent<PickUpCar>();
        // All three pick-ups get a collider and a map icon.
        foreach (var pickUp in new Component[] { coin, fuelCan, bonus })
        {
            pickUp.gameObject.AddComponent<BoxCollider>();
            pickUp.gameObject.AddComponent<KGFMapIcon>();
        }
        // This builds two passengers, tagged ObjectivePickUps, at (10, 0, 25) and (20, 0, 25).
        for (int i = 1; i <= 2; i++) At(Obj("Passenger" + i, tag: "ObjectivePickUps"), 10 * i, 0, 25).AddComponent<BoxCollider>();

        // Walkers, traffic pieces and taxi fares.
        var route = Add<UGHWayPointParent>("WayPoints");
        var waypoints = new List<Transform>();
        for (int i = 0; i < 3; i++)
        {
            // The positions step through x 10 + 4 * (i % 2) and z 10 + 4 * (i / 2): WP0 at (10, 0,
            // 10), WP1 at (14, 0, 10) and WP2 at (10, 0, 14).
            var point = At(Obj("WP" + i, route.gameObject), 10 + 4 * (i % 2), 0, 10 + 4 * (i / 2)).AddComponent<UGHWayPointVisuals>();
            point.Radius = 1;
            waypoints.Add(point.transform);
        }
        route.ChildrenNodes = waypoints;
        var walker = At(Obj("Walker"), 10, 0, 9);
        walker.AddComponent<NavMeshAgent>();
        // The walker starts just before WP0 and gets its own copy of the list, so later changes to
        // either list leave the other unchanged.
        walker.AddComponent<CivilianWayPoint>().waypoints = new List<Transform>(waypoints);
        var piece = Obj("RoadPiece");
        piece.AddComponent<TrafficSystemPiece>();
        var lane = Obj("Lane", piece);
        // This builds two nodes under the lane.
        for (int i = 0; i < 2; i++)
        {
            var node = Obj("Node" + i, lane);
            node.AddComponent<TrafficSystemNode>();
            node.AddComponent<MeshRenderer>();
        }
        // The spawner is a child of the road piece.
        Add<RoadSegmentManager>("Spawner", piece).SelectedRoadPeices = RoadSegmentManager.RoadPeices.RoadAndTrafficSystem;
        // The taxi points stand at x 20 and z 0, 10 and 20.
        for (int i = 0; i < 3; i++) At(Obj("TaxiPoint" + i, tag: "TaxiPassengerPoint"), 20, 0, 10 * i);
        var fare = Host.Prefab(Obj("Fare"));
        fare.AddComponent<KGFMapIcon>();
        fare.AddComponent<Rigidbody>();
        var taxi = Add<TaxiPickUp>("Taxi");
        taxi.Objectives = new[] { fare };
        // Two objectives are created from the one fare template.
        taxi.NumberOfObjectivesToCreate = 2;
        var passengerSpot = Add<TaxiPassenger>("PassengerSpot");
        passengerSpot.Passengers = new[] { Obj("Man", passengerSpot.gameObject), Obj("Woman", passengerSpot.gameObject), Obj("Kid", passengerSpot.gameObject) };

        // Props.
        var police = Add<EmergencyLights>("PoliceCar");
        // All four lights are children of the police car.
        police.pointLight1 = Add<Light>("Light1", police.gameObject);
        police.pointLight2 = Add<Light>("Light2", police.gameObject);
        police.SpotLightRed = Add<Light>("SpotRed", police.gameObject);
        police.SpotLightBlue = Add<Light>("SpotBlue", police.gameObject);
        Add<Rotate>("Windmill").RotateYSpeed = 45;
        Add<RoadObjectDetection>("RoadBlock", tag: "RoadObject").gameObject.AddComponent<BoxCollider>();
        At(Obj("Cone", tag: "Pillon"), 3, 0, 30).AddComponent<BoxCollider>();
        // The cone at z = 30 and the hazard at z = 60 get different tags and colliders.
        At(Obj("Hazard", tag: "InstantDeath"), -3, 0, 60).AddComponent<BoxCollider>();
        var tank = Add<FuryArmyRoadMadness>("Tank");
        tank.Turret = Obj("Turret", tank.gameObject);
        tank.speed = 2;
        tank.GotTarget = true;
        // The tank starts with a turret, a speed of 2, a target already set and a heading turned
        // 90 degrees in yaw.
        tank.targetDir = Quaternion.Euler(0, 90, 0);
    }
}
