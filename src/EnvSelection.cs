/*
 * Runs the environment picker screen. It shows the coin total saved under "BusTotalCoins" and
 * marks the first environment locked through child 0 of LockEnv1 while "LockEnv1" is 0. That
 * environment can be bought with coins.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnvSelection : MonoBehaviour
{
	public static string levelName;
	public GameObject busSelection,LoadingSpin,BlackOut;
	int totalCoinsCount;
	public Text TotalCoins;
	public GameObject  LockEnv1;
	// Use this for initialization
	void Start ()
	{
		totalCoinsCount = PlayerPrefs.GetInt ("BusTotalCoins");
		TotalCoins.text = totalCoinsCount.ToString ();
		if (PlayerPrefs.GetInt ("LockEnv1") == 0) {
			LockEnv1.transform.GetChild (0).gameObject.SetActive (true);
		} else {
			LockEnv1.transform.GetChild (0).gameObject.SetActive (false);
		}
	}

	public void SelectEnvNum(int envNum)
	{
		PlayerPrefs.SetInt ("SelectedEnv", envNum);

	}
	public void SelectEnv(GameObject env)
	{
		// An active first child marks the environment as locked, so selecting it does nothing.
		if (env.transform.GetChild (0).gameObject.activeSelf) 
		{

		} else {
			BlackOut.SetActive (true);
			LoadingSpin.SetActive (true);
			gameObject.SetActive (false);
			Debug.Log ("Selected Env " + PlayerPrefs.GetInt ("SelectedEnv"));
		}
	}
	public void PurchaseEnv1(int price)
	{
		totalCoinsCount = PlayerPrefs.GetInt ("BusTotalCoins");
		// For example, 500 coins and a price of 300 unlock the environment and leave 200; with
		// fewer coins than the price nothing changes.
		if (totalCoinsCount >= price) {
			BlackOut.SetActive (true);
			LockEnv1.transform.GetChild (0).gameObject.SetActive (false);
			PlayerPrefs.SetInt ("LockEnv1", 1);
			int temp = totalCoinsCount - price;
			PlayerPrefs.SetInt ("BusTotalCoins", temp);
			TotalCoins.text = temp.ToString ();
		}
	}
	public void Close()
	{
		BlackOut.SetActive (true);
		gameObject.SetActive (false);
		busSelection.SetActive (true);	
	}
}
