/*
 * Checks the gameplay scripts in scenes built in code and driven frame by frame through Host. Most
 * tests wire their objects and run a frame so that Awake and Start happen. They then send trigger
 * or collision messages or call button methods, and run game time with Host.Run before reading
 * menus, counts, positions and fuel. Delays are bracketed from both sides, for example a fail
 * between 2.9 and 3.1 s after the ground is touched, so moving a delay either way fails a test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void GameManagerPausesEndsAndMovesOnFromALevel()
    {
        var gm = Gameplay();
        // No menu may be shown after the first frame, before anything happens.
        Host.Frame();
        Assert.False(gm.pauseMenu.activeSelf || gm.levelFailedMenu.activeSelf || gm.levelCompleteMenu.activeSelf);

        gm.pauseGame();
        Assert.True(gm.pauseMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        gm.resumeGame();
        Assert.False(gm.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // levelComplete is called while the failed menu still shows. It must still show its own
        // menu and switch the last clip to the complete sound.
        gm.levelFailed();
        Assert.True(gm.levelFailedMenu.activeSelf);
        Assert.Same(gm.levelFailSound, Object.FindObjectOfType<AudioSource>().lastPlayed);
        Assert.Equal(0, Time.timeScale);
        gm.levelComplete();
        Assert.True(gm.levelCompleteMenu.activeSelf);
        Assert.Same(gm.levelCompleteSound, Object.FindObjectOfType<AudioSource>().lastPlayed);

        // Setting loadedLevel to 5 lets the test see restartGame request the current level by
        // index.
        Application.loadedLevel = 5;
        gm.restartGame();
        Assert.Equal("5", Application.levelRequested);
        // From currentLevel 1, nextLevel must save levelThere as 1, advance to 2 and go through
        // the loading scene.
        PlayerPositionManager.currentLevel = 1;
        gm.nextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
        Assert.Equal(2, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Application.levelRequested);
        gm.backToMain();
        Assert.Equal("startMenu", Application.levelRequested);
    }

    [Fact]
    public void OnlyTheTaggedObjectReachingTheDestinationCompletesTheLevel()
    {
        var gm = Gameplay();
        var destination = Go().AddComponent<DestinationManager>();
        destination.Tag = "Player";
        var other = Go();
        var player = Go();
        player.tag = "Player";
        Host.Frame();

        // A trigger from an untagged object must not complete the level. Only a collision from an
        // object tagged Player, the destination's Tag, may complete it.
        destination.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Assert.False(gm.levelCompleteMenu.activeSelf);
        destination.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
        Assert.True(gm.levelCompleteMenu.activeSelf);
    }

    [Fact]
    public void SceneryTurnsSnowOnLoadAndGreenOnTheNextChange()
    {
        // The flag is static, so it is set here rather than taken over from an earlier test.
        EnviormentSetting.isGreenEnviorment = false;
        var scenery = Go().AddComponent<EnviormentSetting>();
        // Each public Material field gets a Material named after the field, so a renderer's
        // material name tells which field it came from. For a list field X, the load must apply
        // field SnowX.
        var fields = typeof(EnviormentSetting).GetFields();
        foreach (var f in fields.Where(f => f.FieldType == typeof(Material)))
            f.SetValue(scenery, new Material { name = f.Name });
        // Each public GameObject[] field gets one object with a Renderer, which the asserts read.
        var lists = fields.Where(f => f.FieldType == typeof(GameObject[])).ToList();
        foreach (var f in lists)
        {
            var listed = Go();
            listed.AddComponent<Renderer>();
            f.SetValue(scenery, new[] { listed });
        }
        scenery.GreenMap = Go();
        scenery.SnowMap = Go();
        scenery.Snow = Go();
        scenery.BlackOut = Go();

        Host.Frame();
        Assert.All(lists, f => Assert.Equal("Snow" + f.Name, ((GameObject[])f.GetValue(scenery))[0].GetComponent<Renderer>().material.name));
        Assert.True(scenery.SnowMap.activeSelf && scenery.Snow.activeSelf);
        Assert.False(scenery.GreenMap.activeSelf);

        // ChangeEnviorment must move every listed renderer to GreenX, show the green map and hide
        // both snow objects.
        scenery.ChangeEnviorment();
        Assert.All(lists, f => Assert.Equal("Green" + f.Name, ((GameObject[])f.GetValue(scenery))[0].GetComponent<Renderer>().material.name));
        Assert.True(scenery.GreenMap.activeSelf);
        Assert.False(scenery.SnowMap.activeSelf || scenery.Snow.activeSelf);
    }

    /// <summary>A race of three checkpoints, children of the hander, each giving the seconds to the next.</summary>
    static CheckPointController[] Race(GameManager gm, float secondsEach)
    {
        var hander = Go().AddComponent<CheckPointHander>();
        hander.CheckPointTarget = Go();
        hander.TargetText = Go().AddComponent<Text>();
        var timer = Go().AddComponent<Timer>();
        timer.TimerText = Go().AddComponent<Text>();
        var race = new CheckPointController[3];
        // The checkpoints are built last to first, so race[i + 1] already exists when race[i]
        // links to it.
        for (int i = 2; i >= 0; i--)
        {
            race[i] = Go(hander.gameObject).AddComponent<CheckPointController>();
            race[i].gameObject.AddComponent<Renderer>();
            race[i].gameObject.AddComponent<Collider>();
            race[i].NextCheckPoint = i < 2 ? race[i + 1].gameObject : null;
            race[i].NextCPTime = secondsEach;
            race[i].isFinal = i == 2;
            race[i].CPH = hander;
            race[i].gameplay = gm.gameObject;
            race[i].ChTimer = timer;
        }
        hander.CheckPoints = race.Select(c => c.gameObject).ToArray();
        Host.Frame();
        return race;
    }

    static void Reach(CheckPointController checkPoint)
    {
        // Uses a fresh car each time. Host.Enter sends OnTriggerEnter only while both colliders
        // are enabled.
        var car = Go();
        car.tag = "Car Collider";
        Host.Enter(checkPoint.GetComponent<Collider>(), car.AddComponent<Collider>());
    }

    [Fact]
    public void CheckpointRaceCountsEachCheckpointAndTheFinalOneCompletes()
    {
        var gm = Gameplay();
        var race = Race(gm, 10f);
        var count = race[0].CPH.TargetText;
        Assert.Equal("0 / 3", count.text);
        Assert.Equal(new[] { true, false, false }, race.Select(c => c.gameObject.activeSelf));

        Reach(race[0]);
        // The renderer goes off at once. A second entry 0.1 s later must not add to the count.
        Assert.False(race[0].GetComponent<Renderer>().enabled);
        Host.Run(0.1f);
        Reach(race[0]);
        Host.Run(0.4f);
        // Assert.False on the component uses Object's bool conversion, so it passes only once the
        // checkpoint has been destroyed.
        Assert.False(race[0]);
        Assert.True(race[1].gameObject.activeSelf);
        Assert.Equal("1 / 3", count.text);
        // The 10 s countdown has run less than a second and shows whole seconds, so it reads 9.
        Assert.Equal("9", race[0].ChTimer.TimerText.text);

        Reach(race[1]);
        Host.Run(0.5f);
        Reach(race[2]);
        Host.Run(0.5f);
        Assert.Equal("3 / 3", count.text);
        Assert.True(gm.levelCompleteMenu.activeSelf);
        Assert.False(gm.levelFailedMenu.activeSelf);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void RunningOutOfTimeBetweenCheckpointsFailsTheLevel()
    {
        var gm = Gameplay();
        var race = Race(gm, 2f);
        Reach(race[0]);
        // With 2 s per checkpoint, the fail may come only between 2 and 2.5 s after the first
        // checkpoint is reached.
        Host.Run(2f);
        Assert.False(gm.levelFailedMenu.activeSelf);
        Host.Run(0.5f);
        Assert.True(gm.levelFailedMenu.activeSelf);
    }

    [Fact]
    public void TouchingTheGroundFailsTheLevelThreeSecondsLater()
    {
        var gm = Gameplay();
        var car = Go().AddComponent<GroundCollider>();
        car.gp = gm.gameObject;
        var ground = Go();
        ground.tag = "GroundCollider";
        Host.Frame();

        // The fail must land between 2.9 and 3.1 s after the collision with an object tagged
        // GroundCollider.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
        Host.Run(2.9f);
        Assert.False(gm.levelFailedMenu.activeSelf);
        Host.Run(0.2f);
        Assert.True(gm.levelFailedMenu.activeSelf);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void PlayerTouchingAGameFailObjectShowsItsPanelLater()
    {
        var fail = Go().AddComponent<GameFail>();
        fail.GameFailed = Hidden();
        var player = Go();
        player.tag = "Player";
        Host.Frame();

        fail.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
        // The panel must appear between 1.4 and 1.6 s after the Player collision, and game time
        // must then be all but stopped.
        Host.Run(1.4f);
        Assert.False(fail.GameFailed.activeSelf);
        Host.Run(0.2f);
        Assert.True(fail.GameFailed.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void FarmerEntersTheVehicleInRangeDrivesItAndGetsOut()
    {
        var positions = Go(null, "gameplay controller").AddComponent<PlayerPositionManager>();
        positions.StartPoints = new[] { Go().transform, Go().transform };
        // With currentLevel 1 the farmer must start at StartPoints[1], (50, 0, 0).
        positions.StartPoints[1].position = new Vector3(50, 0, 0);
        PlayerPositionManager.currentLevel = 1;
        positions.VehicleCamera = Go(null, "vehicle camera");
        var fuel = new VehicleFuel[3];
        for (int i = 0; i < 3; i++)
        {
            fuel[i] = Go().AddComponent<VehicleFuel>();
            fuel[i].FuelGauge = Go().AddComponent<Image>();
            // Each vehicle has a child at local (0, 0, 3). Getting out of the vehicle at (55, 0,
            // 0) must put the farmer at (55, 0, 3).
            Go(fuel[i].gameObject, "get out").transform.localPosition = new Vector3(0, 0, 3);
        }
        fuel[0].transform.position = new Vector3(100, 0, 0);
        // From (50, 0, 0) the vehicles lie 50, 5 and 150 away, and only the second may be offered.
        fuel[1].transform.position = new Vector3(55, 0, 0);
        fuel[2].transform.position = new Vector3(200, 0, 0);
        positions.Vehicles = fuel.Select(f => f.gameObject).ToArray();

        var farmer = Go(null, "farmer").AddComponent<FarmerController>();
        // Every public GameObject field gets its own named object, so each activeSelf check reads
        // a distinct one. The lines after this overwrite the fields that must be shared.
        foreach (var f in typeof(FarmerController).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(farmer, Go(null, f.Name));
        farmer.vehicles = positions.Vehicles;
        farmer.GamePlayController = positions.gameObject;
        farmer.Maincamera = positions.VehicleCamera;
        farmer.Dude = farmer.gameObject;
        farmer.selectedVehicle = null;

        Host.Frame();
        Assert.Equal(new Vector3(50, 0, 0), farmer.transform.position);
        Assert.False(farmer.SelectButton.activeSelf);
        // The select button must appear within 1.1 s and point at the near vehicle.
        Host.Run(1.1f);
        Assert.True(farmer.SelectButton.activeSelf);
        Assert.Same(fuel[1].gameObject, farmer.selectedVehicle);

        farmer.VehicleSelection();
        Assert.Same(fuel[1].transform, positions.VehicleCamera.transform.parent);
        Assert.True(farmer.HarvestIcon.activeSelf && farmer.HarvestMan.activeSelf && farmer.ThresherFuel.activeSelf);
        Assert.False(farmer.TractorIcon.activeSelf || farmer.TractorTralliIcon.activeSelf);
        Assert.True(positions.VehicleCamera.activeSelf);
        Host.Run(2f);
        // Two seconds at 1 per second from 100 leaves about 98, with room for frame rounding. Only
        // the driven vehicle may use fuel.
        Assert.InRange(fuel[1].fuel, 97.5f, 98.5f);
        Assert.Equal(fuel[1].fuel / 100f, fuel[1].FuelGauge.fillAmount);
        Assert.Equal(100f, fuel[0].fuel);

        farmer.VehicleDisSelection();
        Assert.Equal(new Vector3(55, 0, 3), farmer.transform.position);
        Assert.True(farmer.gameObject.activeSelf);
        Assert.False(farmer.HarvestIcon.activeSelf || farmer.ThresherFuel.activeSelf || positions.VehicleCamera.activeSelf);
        var left = fuel[1].fuel;
        // From (150, 0, 0) the vehicles are 50, 95 and 50 away. None may be offered, and the
        // vehicle just left must use no more fuel.
        farmer.transform.position = new Vector3(150, 0, 0);
        Host.Run(1f);
        Assert.Equal(left, fuel[1].fuel);
        Assert.False(farmer.SelectButton.activeSelf);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void FuelRunsOutAndStopsAtEmpty()
    {
        var tank = Go().AddComponent<VehicleFuel>();
        tank.FuelGauge = Go().AddComponent<Image>();
        // One unit at 1 per second would reach -1 in 2 s. The tank must clamp at 0, and the gauge
        // must read 0 / 100 = 0.
        tank.fuel = 1f;
        tank.StartComsumption();
        Host.Run(2f);
        Assert.Equal(0f, tank.fuel);
        Assert.Equal(0f, tank.FuelGauge.fillAmount);
    }
}
