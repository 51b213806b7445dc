/*
 * Builds the game's two scenes out of plain objects and components in code, for the example run
 * and the tests. MenuScene.Build makes the optional AdsManager and a MainMenu with its buttons,
 * loading screen and link texts. The CityScene constructor first saves a selector record with 100
 * coins, then creates the points, the player's car, one citizen, every job on one desk object, the
 * mission manager with its GUI, the wanted level with its cops, the minimap and the music.
 * AddComponent runs Awake at once on an active object, so the fields set after it are in place
 * only by Start, which runs on the first Engine.Frame. Drive and Cops then stand in for physics
 * triggers and for finding spawned cops.
 */
using System.Collections.Generic;
using System.Linq;
using CoverShooter;
using MalbersAnimations.Selector;
using MalbersAnimations.Utilities;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The menu scene, built in code as the scene file would hold it. With no market, the scene has no
/// AdsManager.
/// </summary>
public static class MenuScene
{
    public static MainMenu Build(Market? market)
    {
        // A null market makes no AdsManager object, and the menu tests expect More to open nothing
        // in that case.
        if (market.HasValue)
        {
            new GameObject("AdsManager").AddComponent<AdsManager>().market = market.Value;
        }

        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.btnNoAds = new GameObject("BtnNoAds");
        menu.btnShop = new GameObject("BtnShop");
        // Rate starts hidden; the menu tests expect it shown after the first frame only for
        // GooglePlay.
        menu.btnRate = CityScene.Hidden(new GameObject("BtnRate"));
        menu.btnLang = new GameObject("BtnLang");
        // Loading starts hidden, and the menu test expects it active once Play is pressed.
        menu.loading = CityScene.Hidden(new GameObject("Loading"));
        // This is the scene name that the menu test expects to see printed as loaded.
        menu.gameSceneName = "City";
        menu.vkLink = "https://vk.com/example";
        menu.fbLink = "https://facebook.com/example";
        menu.rateLink = "market://details?id=com.example.city";
        menu.moreLink = "market://search?q=pub:Example";
        menu.moreLinkAm = "amzn://apps/android?showAll=1&p=com.example.city";
        return menu;
    }
}

/// <summary>
/// The city scene, built in code as the scene file would hold it: the jobs desk with the five jobs,
/// their points, the player's car, one citizen to carry or arrest, the wanted level with its cops,
/// the minimap and the music. The character selector has left a save with 100 coins.
/// </summary>
public class CityScene
{
    public readonly MissionManager manager;
    public readonly MissionTaxi taxi;
    public readonly MissionAmbulance ambulance;
    public readonly MissionPolice police;
    public readonly MissionTruck truck;
    public readonly PointsList points;
    public readonly GameObject car;
    public readonly GameObject citizen;
    public readonly Offence offence;
    public readonly CreateAI createAI;
    public readonly MiniMap miniMap;
    public readonly AudioSource music;

    public CityScene(Mission job)
    {
        // The save is written before any component exists, so whatever reads it later finds 100
        // coins; a reward of 50 then gives the 150 that the manager test checks.
        PlayerPrefs.SetString("SaveSelectorDataCharF", MalbersTools.Serialize(new SelectorSave { Coins = 100 }));

        points = new GameObject("Points").AddComponent<PointsList>();
        points.stopPoints = new List<GameObject>();
        points.propPoints = new List<Transform>();
        // Three stops at x = 0, 100 and 200, each with a prop point 5 further along z, for example
        // Stop1 at (100, 0, 0) and Prop1 at (100, 0, 5).
        for (int i = 0; i < 3; i++)
        {
            points.stopPoints.Add(Point("Stop" + i, new Vector3(100 * i, 0, 0)));
            points.propPoints.Add(At(new GameObject("Prop" + i), new Vector3(100 * i, 0, 5)).transform);
        }

        car = At(new GameObject("PlayerCar"), new Vector3(0, 0, -50));
        // Drive passes this collider to OnTriggerEnter, and the point handlers accept it only
        // because its object is the camera's playerCar, which is set below.
        car.AddComponent<Collider>();
        car.AddComponent<DriverAmbulance>().blinks = new[] { new GameObject("AmbulanceLight") };
        car.AddComponent<DriverPolice>().blinks = new[] { new GameObject("PoliceLight") };
        car.AddComponent<DriverTruck>().cargo = new GameObject("Cargo");
        // Parented to the car, so the cargo counts as active in the hierarchy only while the car
        // is active.
        car.GetComponent<DriverTruck>().cargo.transform.SetParent(car.transform);
        new GameObject("Camera").AddComponent<RCC_Camera>().playerCar = car;

        // The taxi, ambulance and police units below all share this one citizen as their
        // passenger.
        citizen = new GameObject("Citizen");
        citizen.AddComponent<CharacterHealth>();
        citizen.AddComponent<AICharacterControl>();
        citizen.AddComponent<AiHuman>();
        citizen.AddComponent<CitizenCustomizerType>();
        citizen.AddComponent<NavMeshAgent>();

        // Every job sits on this one object, so FindObjectOfType in the point scripts finds them
        // only while it is active.
        GameObject desk = new GameObject("Missions");
        taxi = desk.AddComponent<MissionTaxi>();
        taxi.pointsList = points;
        // Two taxi units, with rewards of 100 and 150.
        taxi.mission = new[] { new MissionTaxiUnit { passenger = citizen, rewardAmount = 100 }, new MissionTaxiUnit { passenger = citizen, rewardAmount = 150 } };
        ambulance = desk.AddComponent<MissionAmbulance>();
        ambulance.pointsList = points;
        ambulance.mission = new[] { new MissionAmbulanceUnit { passenger = citizen, rewardAmount = 120 } };
        police = desk.AddComponent<MissionPolice>();
        police.pointsList = points;
        // The police start point has a fixed place at (50, 0, 50) and, like every stop point,
        // starts hidden.
        GameObject policeStart = Point("PoliceStart", new Vector3(50, 0, 50));
        policeStart.AddComponent<PointPolice>().isStartPoint = true;
        police.mission = new[] { new MissionPoliceUnit { startPoint = policeStart, passenger = citizen, rewardAmount = 200 } };
        truck = desk.AddComponent<MissionTruck>();
        truck.pointsList = points;
        // The truck units have no passenger, only rewards of 80 and 90.
        truck.mission = new[] { new MissionTruckUnit { rewardAmount = 80 }, new MissionTruckUnit { rewardAmount = 90 } };
        desk.AddComponent<MissionFirefighter>();

        manager = desk.AddComponent<MissionManager>();
        manager.mission = job;
        manager.startWorkingBtn = new GameObject("StartWorking");
        // Both result screens start hidden, and the example tells the outcome from their
        // activeSelf.
        manager.missionFailedGui = Hidden(new GameObject("MissionFailed"));
        manager.missionCompletedGui = Hidden(new GameObject("MissionCompleted"));
        manager.rewardText = new GameObject("RewardText").AddComponent<Text>();
        manager.moneyText = new GameObject("MoneyText").AddComponent<Text>();
        // Each bar gets a parent panel of its own.
        manager.bar = Bar("Bar");
        manager.percent = new GameObject("Percent").AddComponent<Text>();
        manager.countdownBar = Bar("CountdownBar");

        offence = new GameObject("Offence").AddComponent<Offence>();
        offence.stars = new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };
        offence.sirenFX = offence.gameObject.AddComponent<AudioSource>();
        createAI = new GameObject("CreateAI").AddComponent<CreateAI>();
        // The cops are indexed by level, 0 to 2, because CreateAICop instantiates cops[level].
        createAI.cops = new[] { new GameObject("Cop1"), new GameObject("Cop2"), new GameObject("Cop3") };
        // With the car at (0, 0, -50), SpawnNear is 30 away, inside nearDistance, and SpawnFar
        // about 1309 away, outside it; the distance is measured at each call, so it changes once
        // the car moves.
        createAI.spawnPoints = new[] { At(new GameObject("SpawnNear"), new Vector3(30, 0, -50)).transform, At(new GameObject("SpawnFar"), new Vector3(900, 0, 900)).transform };
        createAI.player = car.transform;
        createAI.nearDistance = 150;

        miniMap = new GameObject("MiniMap").AddComponent<MiniMap>();
        miniMap.playerTransform = car.transform;
        miniMap.playerIndicatorTransform = new GameObject("PlayerIndicator").transform;
        miniMap.miniMapCamera = new GameObject("MiniMapCamera").transform;

        MusicPlayer musicPlayer = new GameObject("Music").AddComponent<MusicPlayer>();
        // The same AudioSource is both the player's source and the field that the example and the
        // tests read.
        music = musicPlayer.playerSource = musicPlayer.gameObject.AddComponent<AudioSource>();
        musicPlayer.music = new[] { new AudioClip { name = "City Drive" }, new AudioClip { name = "Night Run" } };
    }

    /// <summary>
    /// What Unity's physics does when the player drives into a point: the car stands there, the
    /// point gets OnTriggerEnter with the car's collider, and the frame goes on.
    /// </summary>
    public void Drive(GameObject point)
    {
        car.transform.position = point.transform.position;
        point.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        // The trigger handler runs before this frame, so Update sees its result in the same call.
        Engine.Frame();
    }

    /// <summary>
    /// The cops that CreateAI has placed.
    /// </summary>
    public static GameObject[] Cops()
    {
        // Any active object whose name ends in "(Clone)" is matched, because that suffix is the
        // only thing Instantiate adds to a copy.
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name.EndsWith("(Clone)")).ToArray();
    }

    public static GameObject Hidden(GameObject gameObject)
    {
        // A component added to a hidden object does not get Awake until the object is shown.
        gameObject.SetActive(false);
        return gameObject;
    }

    static GameObject At(GameObject gameObject, Vector3 position)
    {
        gameObject.transform.position = position;
        return gameObject;
    }

    // A stop point: hidden until a job shows it.
    static GameObject Point(string name, Vector3 position)
    {
        // Hidden before its components are added, so their Awake waits until a job shows the
        // point; SendMessage also ignores the point while it is hidden.
        GameObject point = Hidden(At(new GameObject(name), position));
        point.AddComponent<MeshRenderer>();
        point.AddComponent<Collider>();
        return point;
    }

    static RectTransform Bar(string name)
    {
        RectTransform bar = new GameObject(name).AddComponent<RectTransform>();
        // Only the bar is returned; the panel is reachable only as its parent.
        bar.SetParent(new GameObject(name + "Panel").transform);
        return bar;
    }
}
