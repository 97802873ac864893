/*
 * Runs the level-select screen. It reads the nine unlock flags for levels two to ten, which
 * GameManager.unlockLevels writes, and sets each button's state from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour
{

    public Scrollbar viewSlider;
    public float slideValue;

    /// <summary>
    /// Slot i holds the flag for button i, that is, level i + 2; buttons must have at least nine
    /// entries.
    /// </summary>
    int[] levelLocks = new int[9];

    int levelTwo;
    int levelThree;
    int levelFour;
    int levelFive;
    int levelSix;
    int levelSeven;
    int levelEight;
    int levelNine;
    int levelTen;

    public GameObject[] buttons;
    void Awake()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key, so a level never unlocked reads as
        // locked. The key "levelThere" matches the one GameManager writes.
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThree = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");

    }

    void Start()
    {
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThree;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;
        lockUnlock();
    }

    private void lockUnlock()
    {

        for (int i = 0; i < levelLocks.Length; i++)
        {
            int num = levelLocks[i];
            // Locked buttons stay visible but cannot be pressed; unlocked ones lose their first
            // child.
            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                Destroy(buttons[i].transform.GetChild(0).gameObject);
            }
        }
    }

    public void startLevel(int levelNumber)
    {
        // Stores the chosen index in the shared currentLevel, which GameManager.nextLevel also
        // uses, then opens the "loading" scene.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");

    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");

    }
    public void moveLeft()
    {
        viewSlider.value += slideValue;
    }
    public void moveRight()
    {
        viewSlider.value -= slideValue;
    }

}
