/*
 * At Start, shows the accessory saved under "JeepAsset" by activating that entry of JeepAssets and
 * deactivating the rest. Only values 0 to 2 are applied; other values leave the objects as they
 * are.
 */
using UnityEngine;

public class JeepAssetsImplementation : MonoBehaviour {
	public GameObject[] JeepAssets;
	int assetNum;
	// Use this for initialization
	void Start () {
		assetNum = PlayerPrefs.GetInt ("JeepAsset");
		AssetsCheck ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void AssetShow(int n)
	{
		for (int i = 0; i < JeepAssets.Length; i++) {
			if (i == n) {
				JeepAssets [i].SetActive (true);
			} else {
				JeepAssets [i].SetActive (false);
			}
		}
	}

	public  void AssetsCheck()
	{
		if (assetNum == 0) {
			AssetShow (assetNum);
		} else if (assetNum == 1) {
			AssetShow (assetNum);
		}else if (assetNum == 2) {
			AssetShow (assetNum);
		}
	}
}
