/*
 * Runs an accessory picker with the same lock-and-ad flow as ColourSelectionManager, using
 * per-button flags "ButtonLockAssets"+index and saving the choice as "JeepAsset". Unlike colours,
 * no index is free: a locked one always goes to the ad dialog or the no-ad notice. Update re-runs
 * AssetsCheck every frame, showing button overlays and reapplying the saved accessory once its
 * button reads unlocked.
 */
using UnityEngine;

public class JeepAssetsManager : MonoBehaviour
{
	public GameObject Jeep;
	public GameObject DiaLog;
	public GameObject NoAd;
	public GameObject[] JeepAssetsBtn;
	public GameObject[] Assets;
	public int AssetNum;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void AssetsCheck()
	{
		for (int i = 0; i < JeepAssetsBtn.Length; i++) 
		{
			if (PlayerPrefs.GetInt ("ButtonLockAssets" + i) == 0) 
			{
				JeepAssetsBtn [i].transform.GetChild (0).gameObject.SetActive (true);

			} else {

				JeepAssetsBtn [i].transform.GetChild (0).gameObject.SetActive (false);

				if (i == PlayerPrefs.GetInt ("JeepAsset")) {
					AssetAssignment (PlayerPrefs.GetInt ("JeepAsset"));
				}
			}
		}
	}
	// Update is called once per frame
	public void Update ()
	{
		AssetsCheck ();
	}

	public void YesClicked()
	{
		AdInitializer.ShowUnityAdIncentivizedForJeepAssets ();
		DiaLog.SetActive (false);
	}
	public void NoClicked()
	{
		DiaLog.SetActive (false);
	}
	public void ChangeVehicle(int num)
	{
		Debug.Log ("Change Vehicle");
		AssetNum = num;
		PlayerPrefs.SetInt("AssetNum", AssetNum);
		if (PlayerPrefs.GetInt ("ButtonLockAssets" + num) == 0) {
			if (AdInitializer.IsUnityAdIncentivizedAvailable ())
			{
				
				DiaLog.SetActive(true);

			}
			else
			{
				Debug.Log("No Color Available");
				NoAd.SetActive(true);

			}
		} else {
			AssetAssignment(num);
		}
	}

	public void OkClicked()
	{
		NoAd.SetActive (false);
		Debug.Log ("Okkkkkkkkk");
	}

	void AssetShow(int n)
	{
		for (int i = 0; i < Assets.Length; i++) 
		{
			if (i == n) {
				Assets [i].SetActive (true);
			} else {
				Assets [i].SetActive (false);
			}
		}
	}
	/// <summary>
	/// Saves and shows only indices 0 to 2; any other index does nothing, though ChangeVehicle has
	/// already stored it under "AssetNum".
	/// </summary>
	private void AssetAssignment(int num)
	{
		if(num==0)		
		{
			PlayerPrefs.SetInt ("JeepAsset", 0);
			AssetShow (num);

		}
		else if(num == 1)
		{
			PlayerPrefs.SetInt ("JeepAsset", 1);
			AssetShow (num);

		}
		else if(num == 2)
		{
			PlayerPrefs.SetInt ("JeepAsset", 2);
			AssetShow (num);

		}
	}
}
