/*
 * Checks the set-up scripts and the driving scripts by building their objects by hand, setting
 * PlayerPrefs, Input and Time as the stub allows, and sending Start, Update, FixedUpdate and the
 * physics messages through SendMessage. SetupTests covers car selection, placing the saved car and
 * level, and the sky for each mode. DrivingTests builds one car whose HealthManager starts in a
 * scene named Level2 and takes it through distance, pickups, collisions, the finish and the fail
 * trigger, then covers the mouse look and the toggle button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SetupTests : EngineTest
{
    /// <summary>
    /// Shared start for both selection tests: Start is sent only after Cars is set, since the tests
    /// expect Start to show a car and save its index.
    /// </summary>
    static Carselection CarSelection()
    {
        Carselection selection = Add<Carselection>("CarSelection");
        selection.Cars = Objects(3, false);
        selection.gameObject.SendMessage("Start");
        return selection;
    }

    [Fact]
    public void CarSelectionShowsOneCarAndSavesIt()
    {
        Carselection selection = CarSelection();
        Assert.Equal(new[] { true, false, false }, Active(selection.Cars));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar"));
        selection.Car_Change_In_Increment();
        Assert.Equal(new[] { false, true, false }, Active(selection.Cars));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
        selection.Car_Change_In_Decrement();
        Assert.Equal(new[] { true, false, false }, Active(selection.Cars));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar"));
        selection.LoadLevel(2);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void CarSelectionStaysWithinTheCars()
    {
        Carselection selection = CarSelection();
        // A press back from the first car is expected to leave the index at 0, and three forward
        // presses to stop at 2, the last car; the test expects no wrap-around either way.
        selection.Car_Change_In_Decrement();
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar"));
        for (int i = 0; i < 3; i++)
            selection.Car_Change_In_Increment();
        Assert.Equal(new[] { false, false, true }, Active(selection.Cars));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
    }

    [Fact]
    public void LevelSetupPlacesTheSavedCarAndEnablesTheLevel()
    {
        // The expectations read SelectedCar 1 as car index 1 but LevelNo 2 as index 1 of the start
        // positions, levels and level objects, that is LevelNo minus 1.
        PlayerPrefs.SetInt("LevelNo", 2);
        PlayerPrefs.SetInt("SelectedCar", 1);
        GameObject scene = new GameObject("Level");
        EnableCars cars = scene.AddComponent<EnableCars>();
        LevelStart start = scene.AddComponent<LevelStart>();
        cars.Cars = Objects(2, false);
        cars.carpositions = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            // Each car has its own parent rig and the pose is expected on the rig; the stub's
            // parent does not carry the car along, so only the rig is checked.
            cars.Cars[i].transform.parent = new GameObject("Rig" + i).transform;
            cars.carpositions[i] = new GameObject("Start" + i).transform;
            cars.carpositions[i].position = new Vector3(i, 0, 100 * i);
            cars.carpositions[i].localEulerAngles = new Vector3(0, 90 * i, 0);
        }
        cars.levels = Objects(2, false);
        start.LevelEnable = Objects(2, false);
        scene.SendMessage("Start");

        Assert.Equal(new[] { false, true }, Active(cars.Cars));
        Assert.Equal(new Vector3(1, 0, 100), cars.Cars[1].transform.parent.position);
        Assert.Equal(new Vector3(0, 90, 0), cars.Cars[1].transform.parent.rotation.eulerAngles);
        Assert.Equal(new[] { false, true }, Active(cars.levels));
        Assert.Equal(new[] { false, true }, Active(start.LevelEnable));
    }

    [Fact]
    public void NightAndDaySetTheSkyAndFixedUpdateTurnsIt()
    {
        Material night = new Material(), day = new Material();
        SkySelection sky = Add<SkySelection>("Sky");
        sky.night = night;
        sky.day = day;
        // With adjustment 2 and Time.time 3, the expected _Rotation is 6, the product of the two,
        // set on the night material that is the skybox.
        sky.adjustment = 2;
        PlayerPrefs.SetString("Mode", "Night");
        sky.gameObject.SendMessage("Start");
        Assert.Same(night, RenderSettings.skybox);
        Time.time = 3;
        sky.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(6f, night.GetFloat("_Rotation"));

        // Sending Start again with the mode changed is expected to swap the skybox, so the mode is
        // read at each Start.
        PlayerPrefs.SetString("Mode", "Day");
        sky.gameObject.SendMessage("Start");
        Assert.Same(day, RenderSettings.skybox);
    }

    /// <summary>
    /// Any mode other than Night or Day is expected to leave RenderSettings.skybox as the scene set
    /// it.
    /// </summary>
    [Fact]
    public void OtherModesKeepTheScenesOwnSky()
    {
        Material own = new Material();
        RenderSettings.skybox = own;
        SkySelection sky = Add<SkySelection>("Sky");
        sky.night = new Material();
        sky.day = new Material();
        PlayerPrefs.SetString("Mode", "FreeMode");
        sky.gameObject.SendMessage("Start");
        Assert.Same(own, RenderSettings.skybox);
    }
}

public class DrivingTests : EngineTest
{
    static HealthManager Car()
    {
        // HealthManager's Start is expected to store this scene name under LoadLevel and Restart,
        // so the name is recorded first.
        Application.LoadLevel("Level2");
        GameObject car = new GameObject("Car");
        HealthManager run = car.AddComponent<HealthManager>();
        run.m_Car = car.AddComponent<Rigidbody>();
        run.carController = car.transform;
        run.health = Objects(3, true);
        run._text = Add<Text>("Distance");
        run.healthText = Add<Text>("Health");
        run.m_vehicleCamera = Add<VehicleCamera>("Camera");
        run.m_vehicleCamera.target = car.transform;
        run._GameTime = Add<GameTime>("GameTime");
        run.DeathEffect = new GameObject("DeathEffect");
        car.transform.position = new Vector3(10, 0, 0);
        car.SendMessage("Start");
        return run;
    }

    static Collider Trigger(string tag)
    {
        Collider trigger = Add<Collider>(tag);
        trigger.gameObject.tag = tag;
        return trigger;
    }

    [Fact]
    public void ARunCountsDistanceTakesPickupsAndEndsAtTheFinish()
    {
        HealthManager run = Car();
        Assert.Equal(("Level2", "Level2"), (PlayerPrefs.GetString("LoadLevel"), PlayerPrefs.GetString("Restart")));
        Assert.Equal("0 %", run.healthText.text);

        // From the start at (10, 0, 0), this move is expected to cover 5, the length of (3, 4, 0).
        run.transform.position = new Vector3(13, 4, 0);
        run.gameObject.SendMessage("Update");
        Assert.Equal((5f, "5", 5f), (run.distanceCovered, run._text.text, PlayerPrefs.GetFloat("Distance")));

        Collider time = Trigger("Time"), health = Trigger("Health");
        run.gameObject.SendMessage("OnTriggerEnter", time);
        run.gameObject.SendMessage("OnTriggerEnter", health);
        Assert.False(time.gameObject.activeSelf || health.gameObject.activeSelf);
        // From 0, a Time pickup and a Health pickup together are expected to add 14 seconds.
        Assert.Equal(14f, run._GameTime.levelTimeRemaining);

        Collider finish = Trigger("LevelComplete");
        run.gameObject.SendMessage("OnTriggerEnter", finish);
        Assert.Null(run.m_vehicleCamera.target);
        Assert.Equal(("LevelComplete", "GameOver"), (PlayerPrefs.GetString("GameOver"), Application.loadedLevelName));
        run.gameObject.SendMessage("OnTriggerExit", finish);
        Assert.True(run.m_Car.isKinematic);

        // healthText shows intCounter as a percentage: 60 reads "60 %", and a fresh run "0 %".
        run.intCounter = 60;
        run.UpdatePercentageOfHealth();
        Assert.Equal("60 %", run.healthText.text);
    }

    [Fact]
    public void HardCollisionsTakeTheIconsAndTheLastEndsTheRun()
    {
        HealthManager run = Car();
        // A hit at speed 65 counts nothing, which sets the bound: 66 is the first speed tested
        // that counts.
        run.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 65) });
        Assert.Equal(0f, run.intCounter);

        run.gameObject.SendMessage("OnTriggerEnter", Trigger("Health"));
        Collision hard = new Collision { relativeVelocity = new Vector3(0, 0, 66) };
        int[] lostAt = new int[3];
        // Records the hit at which each icon first turns off; the expected {180, 120, 60} says the
        // last icon goes first, one icon per 60 hits, and the 180th hit ends the run as a failure.
        for (int i = 1; i <= 180; i++)
        {
            run.gameObject.SendMessage("OnCollisionEnter", hard);
            for (int icon = 0; icon < 3; icon++)
                if (lostAt[icon] == 0 && !run.health[icon].activeSelf)
                    lostAt[icon] = i;
        }
        Assert.Equal(new[] { 180, 120, 60 }, lostAt);
        Assert.Equal(("NOLevelComplete", "GameOver"), (PlayerPrefs.GetString("GameOver"), Application.loadedLevelName));
    }

    [Fact]
    public void TheFailTriggerSpawnsTheDeathEffectAndFailsTheRun()
    {
        HealthManager run = Car();
        // A GameOver-tagged trigger is expected to spawn a clone of DeathEffect, which the stub's
        // Instantiate logs, stop the camera follow and fail the run.
        string log = Logged(() => run.gameObject.SendMessage("OnTriggerEnter", Trigger("GameOver")));
        Assert.Contains("Instantiate DeathEffect(Clone)", log);
        Assert.Null(run.m_vehicleCamera.target);
        Assert.Equal(("NOLevelComplete", "GameOver"), (PlayerPrefs.GetString("GameOver"), Application.loadedLevelName));
    }

    [Fact]
    public void MouseLookTurnsYawAndAClampedPitch()
    {
        GameObject camera = new GameObject("Camera");
        Rigidbody body = camera.AddComponent<Rigidbody>();
        camera.AddComponent<MouseLook>();
        camera.SendMessage("Start");
        Assert.True(body.freezeRotation);

        // With Mouse X 2 and Mouse Y 3, one Update turns yaw by 30 and pitch by -45, read as 315;
        // the second would reach -90 but stops at -60, read as 300, while yaw goes on to 60.
        Input.axes["Mouse X"] = 2;
        Input.axes["Mouse Y"] = 3;
        camera.SendMessage("Update");
        Assert.Equal(new Vector3(315, 30, 0), camera.transform.localEulerAngles);
        camera.SendMessage("Update");
        Assert.Equal(new Vector3(300, 60, 0), camera.transform.localEulerAngles);
    }

    [Fact]
    public void MouseXOnlyYawsAndMouseYOnlyPitches()
    {
        Input.axes["Mouse X"] = 2;
        Input.axes["Mouse Y"] = 3;
        MouseLook yaw = Add<MouseLook>();
        // In MouseX mode only yaw moves, 2 × 15 = 30; in MouseY mode yaw keeps the 10 it was given
        // and pitch moves as in the combined mode.
        yaw.axes = MouseLook.RotationAxes.MouseX;
        yaw.gameObject.SendMessage("Update");
        Assert.Equal(new Vector3(0, 30, 0), yaw.transform.localEulerAngles);

        MouseLook pitch = Add<MouseLook>();
        pitch.axes = MouseLook.RotationAxes.MouseY;
        pitch.transform.localEulerAngles = new Vector3(0, 10, 0);
        pitch.gameObject.SendMessage("Update");
        Assert.Equal(new Vector3(315, 10, 0), pitch.transform.localEulerAngles);
        pitch.gameObject.SendMessage("Update");
        Assert.Equal(new Vector3(300, 10, 0), pitch.transform.localEulerAngles);
    }

    [Fact]
    public void EachReleaseTurnsTheToggleHalfAboutZ()
    {
        SetButtonState toggle = Add<SetButtonState>("Toggle");
        // Each release adds 180 about z, and the stub wraps 360 to 0, so two releases bring the
        // toggle back to zero.
        toggle.OnPointerUp(new PointerEventData());
        Assert.Equal(new Vector3(0, 0, 180), toggle.transform.localEulerAngles);
        toggle.OnPointerUp(new PointerEventData());
        Assert.Equal(Vector3.zero, toggle.transform.localEulerAngles);
    }
}
