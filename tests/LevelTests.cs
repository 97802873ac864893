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
        Host.Frame();
        Assert.False(gm.pauseMenu.activeSelf || gm.levelFailedMenu.activeSelf || gm.levelCompleteMenu.activeSelf);

        gm.pauseGame();
        Assert.True(gm.pauseMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        gm.resumeGame();
        Assert.False(gm.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);

        gm.levelFailed();
        Assert.True(gm.levelFailedMenu.activeSelf);
        Assert.Same(gm.levelFailSound, Object.FindObjectOfType<AudioSource>().lastPlayed);
        Assert.Equal(0, Time.timeScale);
        gm.levelComplete();
        Assert.True(gm.levelCompleteMenu.activeSelf);
        Assert.Same(gm.levelCompleteSound, Object.FindObjectOfType<AudioSource>().lastPlayed);

        Application.loadedLevel = 5;
        gm.restartGame();
        Assert.Equal("5", Application.levelRequested);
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

        destination.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Assert.False(gm.levelCompleteMenu.activeSelf);
        destination.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
        Assert.True(gm.levelCompleteMenu.activeSelf);
    }

    [Fact]
    public void SceneryTurnsSnowOnLoadAndGreenOnTheNextChange()
    {
        EnviormentSetting.isGreenEnviorment = false;
        var scenery = Go().AddComponent<EnviormentSetting>();
        var fields = typeof(EnviormentSetting).GetFields();
        foreach (var f in fields.Where(f => f.FieldType == typeof(Material)))
            f.SetValue(scenery, new Material { name = f.Name });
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

        scenery.ChangeEnviorment();
        Assert.All(lists, f => Assert.Equal("Green" + f.Name, ((GameObject[])f.GetValue(scenery))[0].GetComponent<Renderer>().material.name));
        Assert.True(scenery.GreenMap.activeSelf);
        Assert.False(scenery.SnowMap.activeSelf || scenery.Snow.activeSelf);
    }
}
