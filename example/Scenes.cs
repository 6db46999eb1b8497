// The host's part: builds the scenes that the engine would load from its scene files, with the
// game's own scripts, their fields set as in the inspector and the UI events wired as in a scene.
// Prefabs are blank placeholders where the game would have art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load calls the builder stored under its index, so this has to run first. Program
    /// loads 0, the menu, and the level is 1.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = MainMenu;
        Engine.Scenes[1] = Level;
    }

    static void MainMenu()
    {
        // For a behaviour, AddComponent sends Awake and OnEnable before it returns. A field set on
        // its result, here and below, is therefore still unset in those two messages, but it is
        // set by Start on the next frame.
        new GameObject("Menu").AddComponent<GUIController>().texture = new Texture();
        GameObject setting = new GameObject("Setting") { tag = "gamesetting" };
        // Close is a child of Setting, so deactivating Setting also hides Close from clicks, Find
        // and messages.
        GameObject close = Place("Close", Vector3.zero, setting);
        close.tag = "closeSetting";
        close.AddComponent<Button>();
    }

    static void Level()
    {
        // A prefab is out of the scene, so these components get no messages and this collider no
        // physics until Instantiate copies them. That copy is shallow and keeps the size and field
        // values set here.
        GameObject asteroid = Engine.Prefab("Asteriod");
        asteroid.tag = "asteroid";
        asteroid.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        asteroid.AddComponent<Rigidbody>();
        asteroid.AddComponent<Asteroid_Mover>().asteroidspeed = 0.2f;
        asteroid.AddComponent<Asteroid_Destroy>().trainexplosion = Engine.Prefab("Explosion");
        GameObject arrow = Engine.Prefab("Arrow");
        arrow.AddComponent<IndicatorArrow>();
        arrow.AddComponent<DestroyGameObject>();
        arrow.AddComponent<Collider>();

        GameObject manager = new GameObject("SceneManager");
        TrainValueStorage storage = manager.AddComponent<TrainValueStorage>();
        storage.trainSpeedChangeValue = 10f;
        storage.trainDistanceBetwenCars = 5f;
        manager.AddComponent<RailSwitchManager>();
        Asteriod_Controller asteroids = manager.AddComponent<Asteriod_Controller>();
        asteroids.numofasteroids = 3;
        asteroids.asteroid = asteroid;
        UIFeedback feedback = manager.AddComponent<UIFeedback>();
        manager.AddComponent<Radar>().radarprefab = Engine.Prefab("RadarBlip");

        // Two round tracks, their switches 20 apart: Track A's at (40, 0, 0), Track B's at (60, 0, 0).
        Track("Track A", Vector3.zero, 0, arrow);
        Track("Track B", new Vector3(100, 0, 0), 6, arrow);

        GameObject hazard = Place("HazardZone", new Vector3(0, 0, 38));
        // The box spans x −25 to 25 and z 31 to 45, so it holds the three spawn points made next
        // and Track A's waypoint at (0, 0, 40).
        hazard.AddComponent<Collider>().size = new Vector3(50, 10, 14);
        hazard.AddComponent<Train_IncomingHazard>();
        asteroids.spawnpoints = new[] { -22f, 0f, 22f }
            .Select(x => Place("SpawnPoint", new Vector3(x, 0, x == 0 ? 43 : 36)).transform).ToArray();

        GameObject locomotive = Place("Locomotive", new Vector3(5, 0, -40));
        locomotive.tag = "train";
        locomotive.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        // Boxes are tested axis-aligned and rotation is ignored. This one meets the hazard while
        // its centre is within 28 on x and 11 on z of (0, 0, 38), which are half of 6 + 50 and
        // half of 8 + 14.
        locomotive.AddComponent<Collider>().size = new Vector3(6, 4, 8);
        locomotive.AddComponent<Train_MoveForward>();
        locomotive.AddComponent<Train_LookToWayPoint>();
        locomotive.AddComponent<Train_ChoseATrack>();
        locomotive.AddComponent<Train_SpeedTest>();
        Transform ahead = locomotive.transform;
        // Cars stand 5 apart along +x, behind the locomotive as it faces −x. Each takes the
        // transform before it as carAhead, so car 2 follows car 1 and car 1 follows the
        // locomotive. Cars get no collider.
        for (int i = 1; i <= 2; i++)
        {
            GameObject car = Place("Car " + i, new Vector3(5 + 5 * i, 0, -40));
            car.transform.rotation = locomotive.transform.rotation;
            car.AddComponent<Train_MoveForward>().carAhead = ahead;
            car.AddComponent<Train_LookToWayPoint>();
            ahead = car.transform;
        }

        new GameObject("Main Camera").AddComponent<CamFollowObject>().targetObject = locomotive.transform;
        new GameObject("Faster").AddComponent<Button>().onClick.AddListener(() => storage.ChangeSpeed(true));
        new GameObject("Slower").AddComponent<Button>().onClick.AddListener(() => storage.ChangeSpeed(false));
        GameObject pause = new GameObject("Pause") { tag = "pause" };
        // The new value is dropped, so pausegame runs on each toggle, whether it turns on or off.
        pause.AddComponent<Toggle>().onValueChanged.AddListener(_ => feedback.pausegame());

        MoveForwardTransform lead = Place("Convoy Lead", new Vector3(-100, 0, 0)).AddComponent<MoveForwardTransform>();
        MoveForwardTransform follower = Place("Convoy Follower", new Vector3(-100, 0, -20)).AddComponent<MoveForwardTransform>();
        follower.carAhead = lead.transform;
        follower.speed = 20f;
    }

    // A closed loop of twelve waypoints, radius 40, one of them a rail switch.
    static void Track(string name, Vector3 centre, int railSwitch, GameObject arrow)
    {
        GameObject track = new GameObject(name);
        track.AddComponent<TrackManager>();
        for (int i = 0; i < 12; i++)
        {
            // Angles go in steps of π/6 from +x towards +z. Index 0 lies at centre + (40, 0, 0)
            // and index 6 at centre − (40, 0, 0), which is 60 on x for Track B.
            float angle = i * MathF.PI / 6;
            GameObject waypoint = Place(name + " " + i, centre + new Vector3(40 * MathF.Cos(angle), 0, 40 * MathF.Sin(angle)), track);
            waypoint.AddComponent<WayPointScript>();
            if (i == railSwitch) waypoint.AddComponent<RailSwitch>().indicatorArrowGameObject = arrow;
        }
    }

    static GameObject Place(string name, Vector3 position, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        o.transform.SetParent(parent?.transform);
        return o;
    }
}
