// The start: does the engine's part for one run of the game. Each screen's objects are built as its
// scene would build them, Start/Update/... are sent as the engine sends them, the buttons are pressed
// as a player would, and what the game's code computed is printed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Builds count fresh objects named name plus index, so ("Lock", 4, true) gives Lock0 to Lock3,
    /// all on; no two calls share an object, and Objects(...)[0] makes a single one.
    /// </summary>
    static GameObject[] Objects(string name, int count, bool active)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject obj = new GameObject(name + i);
            obj.SetActive(active);
            return obj;
        }).ToArray();
    }

    /// <summary>
    /// Reads activeSelf in array order: three cars with only the second on give "off on off".
    /// </summary>
    static string On(GameObject[] objects)
    {
        return string.Join(" ", objects.Select(o => o.activeSelf ? "on" : "off"));
    }

    /// <summary>
    /// The prefix tells these lines apart from the stub's Debug.Log lines, which print bare.
    /// </summary>
    static void Print(string line)
    {
        Console.WriteLine(">> " + line);
    }

    /// <summary>
    /// The sections share the stub's static PlayerPrefs, Application, Time, Input and
    /// RenderSettings, so they must run in this order: later prints read what earlier sections
    /// stored.
    /// </summary>
    static void Main()
    {
        Print("1. Level selection");
        UiHelper levels = new GameObject("LevelSelection").AddComponent<UiHelper>();
        // Fields are set before Start is sent, as the stub's AddComponent runs no Awake or Start
        // of its own.
        levels.levelselection = true;
        levels.locks = Objects("Lock", 4, true);
        levels.SelectImages = Objects("Select", 4, false);
        levels.ExitD = Objects("Loading", 1, false)[0];
        GameObject lockPanel = Objects("LockPanel", 1, false)[0];
        levels.gameObject.SendMessage("Start");
        Print("UnlockedLevelNo " + PlayerPrefs.GetInt("UnlockedLevelNo") + ", locks " + On(levels.locks));
        // Level 2 is tried before level 1; the print after each shows what playLevel did to the
        // panel, the prefs and the scene asked for.
        levels.SetLevel(2);
        levels.playLevel(lockPanel);
        Print("level 2: LevelNo " + PlayerPrefs.GetInt("LevelNo") + ", lock panel " + lockPanel.activeSelf);
        levels.SetLevel(1);
        levels.playLevel(lockPanel);
        Print("level 1: LoadLevel " + PlayerPrefs.GetString("LoadLevel") + ", loading " + levels.ExitD.activeSelf + ", scene asked for " + Application.loadedLevel);

        Print("2. Car selection");
        Carselection cars = new GameObject("CarSelection").AddComponent<Carselection>();
        cars.Cars = Objects("Car", 3, false);
        cars.gameObject.SendMessage("Start");
        Print("SelectedCar " + PlayerPrefs.GetInt("SelectedCar"));
        // Three presses from the first of three cars ask for one past the last; the selection test
        // expects the index to stop at 2.
        for (int i = 0; i < 3; i++)
        {
            cars.Car_Change_In_Increment();
            Print("next: SelectedCar " + PlayerPrefs.GetInt("SelectedCar") + ", cars " + On(cars.Cars));
        }
        cars.Car_Change_In_Decrement();
        Print("previous: SelectedCar " + PlayerPrefs.GetInt("SelectedCar") + ", cars " + On(cars.Cars));

        Print("3. Loading screen");
        LevelLoad loading = new GameObject("Loading").AddComponent<LevelLoad>();
        loading.IsLevelLoad = true;
        loading.gameObject.SendMessage("Start");
        Print("scene asked for " + Application.loadedLevel);

        Print("4. Driving");
        // The mode is stored before the level's Start, where the sky test shows it being read to
        // choose the skybox.
        levels.ModesSelect("Night");
        // Only records the name; the driving tests expect HealthManager's Start to copy it into
        // the LoadLevel and Restart prefs.
        Application.LoadLevel("Level1");
        GameObject scene = new GameObject("Level1");
        // All three share one object, so the one SendMessage("Start") below reaches each of them,
        // in the order added.
        EnableCars enable = scene.AddComponent<EnableCars>();
        LevelStart start = scene.AddComponent<LevelStart>();
        SkySelection sky = scene.AddComponent<SkySelection>();
        enable.Cars = Objects("Car", 3, false);
        // The start pose is set on each car's parent, as the level test checks, and the stub moves
        // no child with its parent, so the rig is what gets printed.
        foreach (GameObject car in enable.Cars)
            car.transform.parent = new GameObject("Rig").transform;
        enable.carpositions = Objects("CarPosition", 2, true).Select(o => o.transform).ToArray();
        enable.carpositions[0].position = new Vector3(5, 0, 20);
        enable.carpositions[0].localEulerAngles = new Vector3(0, 90, 0);
        enable.levels = Objects("Level", 2, false);
        start.LevelEnable = Objects("LevelObjects", 2, false);
        sky.night = new Material { name = "NightSky" };
        sky.day = new Material { name = "DaySky" };
        scene.SendMessage("Start");
        Transform rig = enable.Cars[1].transform.parent;
        Print("car " + On(enable.Cars) + " at " + rig.position + " turned " + rig.rotation.eulerAngles + ", levels " + On(enable.levels) + ", level objects " + On(start.LevelEnable));
        // Time does not advance here; the sky test expects _Rotation to be time times adjustment,
        // 3 × 2 = 6.
        Time.time = 2;
        scene.SendMessage("FixedUpdate");
        Print("Mode " + PlayerPrefs.GetString("Mode") + ": skybox " + RenderSettings.skybox.name + ", _Rotation " + RenderSettings.skybox.GetFloat("_Rotation"));

        MouseLook look = new GameObject("Camera").AddComponent<MouseLook>();
        Input.axes["Mouse X"] = 1;
        Input.axes["Mouse Y"] = 2;
        // The axes stay set, so the second Update turns as much again; at the mouse-look test's 15
        // degrees per unit, with pitch stopping at 300, this gives (300, 30, 0).
        look.gameObject.SendMessage("Update");
        look.gameObject.SendMessage("Update");
        Print("camera turned " + look.transform.localEulerAngles);

        GameObject player = enable.Cars[1];
        HealthManager health = player.AddComponent<HealthManager>();
        health.m_Car = player.AddComponent<Rigidbody>();
        health.carController = player.transform;
        health.health = Objects("Icon", 3, true);
        health._text = new GameObject("DistanceText").AddComponent<Text>();
        health.healthText = new GameObject("HealthText").AddComponent<Text>();
        // The camera follows the player so that the end of the run shows as target cleared, which
        // the driving tests check.
        health.m_vehicleCamera = look.gameObject.AddComponent<VehicleCamera>();
        health.m_vehicleCamera.target = player.transform;
        health._GameTime = new GameObject("GameTime").AddComponent<GameTime>();
        health._GameTime.levelTimeRemaining = 60;
        health.DeathEffect = new GameObject("DeathEffect");
        player.SendMessage("Start");
        // Each frame moves the player 30 along z before Update; the driving test expects 5 for a
        // move from (10, 0, 0) to (13, 4, 0), so this straight path ends 90 from the start.
        for (int frame = 1; frame <= 3; frame++)
        {
            player.transform.position += new Vector3(0, 0, 30);
            player.SendMessage("Update");
        }
        Print("distance " + health._text.text + ", health " + health.healthText.text);
        // The driving test expects speed 65 to count nothing and 66 to count, so of 20 and 80 only
        // the second should raise intCounter.
        player.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 20) });
        player.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 80) });
        Print("hits counted " + health.intCounter + ", icons " + On(health.health));
        foreach (string tag in new[] { "Time", "Health" })
        {
            GameObject pickup = new GameObject(tag + "Pickup") { tag = tag };
            player.SendMessage("OnTriggerEnter", pickup.AddComponent<Collider>());
            Print(tag + " pickup on " + pickup.activeSelf + ", time remaining " + health._GameTime.levelTimeRemaining);
        }
        PauseDilogue pause = new GameObject("Pause").AddComponent<PauseDilogue>();
        GameObject pausePanel = Objects("PausePanel", 1, false)[0];
        pause.PauseButtonClick(pausePanel);
        Print("paused: panel " + pausePanel.activeSelf + ", timeScale " + Time.timeScale);
        pause.Resume(pausePanel);
        Print("resumed: panel " + pausePanel.activeSelf + ", timeScale " + Time.timeScale);
        GameObject finish = new GameObject("Finish") { tag = "LevelComplete" };
        player.SendMessage("OnTriggerEnter", finish.AddComponent<Collider>());
        Print("GameOver " + PlayerPrefs.GetString("GameOver") + ", scene asked for " + Application.loadedLevelName + ", Distance " + PlayerPrefs.GetFloat("Distance"));

        Print("5. Result");
        // Both result components share an object; the stub sends Start to GameOver first, as it
        // was added first.
        GameOver result = new GameObject("Result").AddComponent<GameOver>();
        result.LevelComp = Objects("LevelComplete", 1, false)[0];
        result._GameOver = Objects("GameOverPanel", 1, false)[0];
        result.Next = Objects("Next", 1, false)[0];
        mainmenu menu = result.gameObject.AddComponent<mainmenu>();
        menu.GameOver = true;
        result.gameObject.SendMessage("Start");
        Print("UnlockedLevelNo " + PlayerPrefs.GetInt("UnlockedLevelNo") + ", TotalDistance " + PlayerPrefs.GetFloat("TotalDistance") + ", Next " + result.Next.activeSelf);
        result._Next();
        Print("LevelNo " + PlayerPrefs.GetInt("LevelNo") + ", LoadLevel " + PlayerPrefs.GetString("LoadLevel") + ", scene asked for " + Application.loadedLevel);

        Print("6. Ads");
        // The ads test expects the first ShowAd only to set up and request an ad, leaving
        // isAdReady true, and the second to show that ad and request another.
        Z.AdsBehaviour ads = new Z.AdsAdColony("app-android", "app-ios", true, "zone-android", "zone-ios");
        ads.ShowAd();
        Print("isAdReady " + ads.isAdReady());
        ads.ShowAd();
        Print("isAdReady " + ads.isAdReady());
    }
}
