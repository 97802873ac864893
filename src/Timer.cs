using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down on game time from the seconds given to StartTimer and shows the whole seconds left.
/// Reaching zero fails the level. A start of zero seconds counts nothing.
/// </summary>
public class Timer : MonoBehaviour
{
	public Text TimerText;
	float timeLeft;
	GameManager mGameManager;

	void Start ()
	{
		mGameManager = FindObjectOfType<GameManager> ();
	}

	public void StartTimer(float seconds)
	{
		timeLeft = seconds;
	}

	void Update ()
	{
		if (timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		TimerText.text = ((int)timeLeft).ToString ();
		if (timeLeft <= 0) {
			mGameManager.levelFailed ();
		}
	}
}
