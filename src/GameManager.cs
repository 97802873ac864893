/*
 * Handles the level flow: pause, resume, restart, fail and complete panels with their sounds, and
 * moving to the next level. Awake hides all panels and restores a time scale of 1. This matters
 * because pause, fail and complete all set it to 0, and Time.timeScale carries over scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public GameObject pauseMenu;

    public GameObject levelFailedMenu;

    public GameObject levelCompleteMenu;

    public AudioClip levelCompleteSound;

    public AudioClip levelFailSound;

    AudioSource mAudioSource;

    void Awake()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        mAudioSource = FindObjectOfType<AudioSource>();
    }

    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0;

    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }
    public void restartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelFailSound);
        Time.timeScale = 0;
    }

    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelCompleteSound);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Maps the finished level index to the PlayerPrefs flag of the level after it, which
    /// LevelLockManager reads back. For example, 2 sets "levelFour"; indices outside 0 to 8 unlock
    /// nothing.
    /// </summary>
    void unlockLevels(int number)
    {
         
        switch(number)
        {
           
            case 0: PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1: PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2: PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3: PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4: PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5: PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6: PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7: PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8: PlayerPrefs.SetInt("levelTen", 1);
                break;
        }

    }

    public void nextLevel()
    {
        // Unlocking uses the index before the increment; then the shared currentLevel moves on and
        // the "loading" scene opens.
        unlockLevels(PlayerPositionManager.currentLevel);

        PlayerPositionManager.currentLevel++;

        

        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }
}
