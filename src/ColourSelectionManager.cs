/*
 * Runs the vehicle colour picker. The chosen colour is saved in PlayerPrefs under "JeepColour" and
 * applied by recolouring the shared galvanized material. Every frame Update runs ColourCheck,
 * which shows the overlay (child 0) on each button whose "ButtonLock"+index flag is 0 and
 * reapplies the saved colour when its button reads unlocked. ChangeVehicle handles a press: index
 * 0 is applied at once, a locked index opens the ad dialog (or the no-ad notice when no ad is
 * available), and an unlocked index is applied.
 */
using UnityEngine;

public class ColourSelectionManager : MonoBehaviour 
{
	public GameObject Jeep;
    public Material jeepMatChange,jeepMatChange1, jeepMatChange2, jeepMatChange3,jeepMatChange4,jeepMatChange5,jeepMatChange6;
    int ColorNum;

	public GameObject DiaLog;
	public GameObject NoAd;

	public GameObject[] ColorButtons;
	public Material jeepMatOriginal;

	public static bool isColorChange = false;

	void Start () 
	{

	}
	public void ColourCheck()
	{
		Debug.Log ("JEEP COLOR " + PlayerPrefs.GetInt ("JeepColour"));
		for (int i = 0; i < ColorButtons.Length; i++) 
		{
			if (PlayerPrefs.GetInt ("ButtonLock" + i) == 0) 
			{
				ColorButtons[i].transform.GetChild (0).gameObject.SetActive (true);

			} else {

				Debug.Log ("Botton is Unlocked " + i+" Value " + PlayerPrefs.GetInt ("ButtonLock" + i) + " Jeep Color Index" + PlayerPrefs.GetInt ("JeepColour"));
				ColorButtons[i].transform.GetChild (0).gameObject.SetActive (false);

				// The saved colour is reapplied only when its own button's flag is nonzero; if
				// that button reads locked, nothing is applied here.
				if (i == PlayerPrefs.GetInt ("JeepColour")) {
					Debug.Log ("Changing Color " + PlayerPrefs.GetInt ("JeepColour"));
					ColourAssignment (PlayerPrefs.GetInt ("JeepColour"));
				}
			}
		}
	}
	// Update is called once per frame
	public void Update () 
	 {
		ColourCheck ();
	 }
	public void YesClicked()
	{
		AdInitializer.ShowUnityAdIncentivized ();
		DiaLog.SetActive (false);
	}
	public void NoClicked()
	{
		DiaLog.SetActive (false);
	}
    public void ChangeVehicle(int num)
    {
		Debug.Log ("Change Vehicle");
		ColorNum = num;
      // The requested index is stored under "ColorNum" before any lock check, so it is kept even
      // when the colour stays locked.
      PlayerPrefs.SetInt("ColorNum", ColorNum);
		if (ColorNum == 0) {
			ColourAssignment (num);
		} else if (PlayerPrefs.GetInt ("ButtonLock" + num) == 0) {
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
            ColourAssignment(num);
        }
    }

	public void OkClicked()
	{
		NoAd.SetActive (false);
		Debug.Log ("Okkkkkkkkk");
	}
	public Material galvanized;
	/// <summary>
	/// Each index from 0 to 7 writes a fixed RGB value to the galvanized material and saves that
	/// index as "JeepColour"; any other index changes nothing. The material asset is shared, so
	/// every renderer using it changes colour together.
	/// </summary>
	private void ColourAssignment(int Cnum)
	{
		Debug.Log ("Color Vehicle");
		if(Cnum==0)		
			{
			galvanized.color = new Color(0.1764706f,0.47843137f,0.83137256f);
			PlayerPrefs.SetInt ("JeepColour", 0);

		}
		else if(Cnum == 1)
		{
			galvanized.color = new Color(0.9411765f,0.61960787f,0.03529412f);
			PlayerPrefs.SetInt ("JeepColour", 1);

		}
		else if(Cnum == 2)
		{
			galvanized.color = new Color(0.95686275f,0.27450982f,0.19607843f);
			PlayerPrefs.SetInt ("JeepColour", 2);

		}
		else if(Cnum == 3)
		{
			galvanized.color = new Color(0.19607843f,0.95686275f,0.95686275f);
			PlayerPrefs.SetInt ("JeepColour", 3);

		}
		else if(Cnum == 4)
		{
			galvanized.color = new Color(0.84705883f,0.827451f,0.827451f);
			PlayerPrefs.SetInt ("JeepColour", 4);

		}
		else if(Cnum == 5)
		{
			galvanized.color = new Color(0.8666667f,0.78431374f,0.09411765f);
			PlayerPrefs.SetInt ("JeepColour", 5);

		}
		else if(Cnum == 6)
		{
			galvanized.color = new Color(0.92941177f,0.5019608f,1f);
			PlayerPrefs.SetInt ("JeepColour", 6);

		}
	    else if( Cnum == 7)
		{
			galvanized.color = new Color(0.5803922f,0.52156866f,0.33333334f);
			PlayerPrefs.SetInt ("JeepColour", 7);

		}
	}

}
