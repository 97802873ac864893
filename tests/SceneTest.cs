using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with nothing saved, as a new install, and wires the scripts
/// as a scene would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        Debug.errors.Clear();
        Time.timeScale = 1;
        Application.levelRequested = null;
        PlayerPositionManager.currentLevel = 0;
    }

    protected static GameObject Go(GameObject parent = null, string name = "GameObject")
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>An object the scene starts with hidden, such as a dialog or a panel.</summary>
    protected static GameObject Hidden()
    {
        var go = Go();
        go.SetActive(false);
        return go;
    }

    /// <summary>A button whose child 0 is its lock overlay.</summary>
    protected static GameObject[] LockedButtons(int count)
    {
        var buttons = new GameObject[count];
        for (int i = 0; i < count; i++) { buttons[i] = Go(); Go(buttons[i], "lock"); }
        return buttons;
    }

    protected static bool LockShown(GameObject button) { return button.transform.GetChild(0).gameObject.activeSelf; }

    /// <summary>A level's gameplay object with its GameManager and menus, and the scene's audio source.</summary>
    protected static GameManager Gameplay()
    {
        var gm = Go(null, "gameplay").AddComponent<GameManager>();
        gm.pauseMenu = Go();
        gm.levelFailedMenu = Go();
        gm.levelCompleteMenu = Go();
        gm.levelCompleteSound = new AudioClip();
        gm.levelFailSound = new AudioClip();
        Go().AddComponent<AudioSource>();
        return gm;
    }
}
