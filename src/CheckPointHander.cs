/*
 * Tracks checkpoint progress. At start only the first entry of CheckPoints is active, and a label
 * reads "current / max", where max is this object's child count. Each UpdateTargetCount call from
 * a CheckPointController adds one, so "0 / 5" becomes "1 / 5".
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckPointHander : MonoBehaviour 
{
	public GameObject[] CheckPoints;
	public GameObject CheckPointTarget;
	int currentTargetCount = 0;
	int maxTargetCount;

	public Text TargetText;

	// Use this for initialization
	void Start () 
	{
		InitTargets ();
		InitCheckPoints ();
	}

	void InitCheckPoints()
	{
		for (int i = 0; i < CheckPoints.Length; i++) 
		{
			if (i == 0) {
				CheckPoints[i].SetActive (true);
			} else {
				CheckPoints[i].SetActive (false);
			}
		}
	}
	void InitTargets()
	{
		CheckPointTarget.SetActive (true);
		maxTargetCount = transform.GetChildCount ();
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}

	public void UpdateTargetCount()
	{
		currentTargetCount = currentTargetCount + 1;
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}


}
