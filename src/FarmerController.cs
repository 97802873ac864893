/*
 * Lets an on-foot character get into and out of one of three farm vehicles. Once a second, while
 * not driving, it picks the first vehicle within minDistanceFromVehicle of this object and shows
 * the select button. VehicleSelection tells GamePlayController the vehicle's index and starts the
 * vehicle's consumption. It shows that vehicle's icon, driver and fuel display, turns on the main
 * camera and driving controls, and hides the character and joystick. VehicleDisSelection reverses
 * this and places the character at the vehicle's first child.
 */
using UnityEngine;

public class FarmerController : MonoBehaviour {

	public GameObject[] vehicles;

	public GameObject HarvestIcon,TractorIcon,TractorTralliIcon;
	public GameObject selectedVehicle;
	public GameObject Maincamera,Dude;

	public GameObject SelectButton,DisSelectButton,GamePlayController;

	public GameObject DriveController;
	public GameObject JoyStick;

	public float minDistanceFromVehicle = 10f;
	public GameObject TractorTralliMan,HarvestMan,TractorMan;
	public GameObject TractorFuel,ThresherFuel,TractorTralliFuel;
	public bool isTractorTralli = false;
	public bool isTractor = false;
	public bool isThresher = false;

	bool isDudeDriver = false;

	// Use this for initialization
	void Start () {
		isTractorTralli = false;
		isThresher = false;
		isTractor = false;
		HarvestIcon.SetActive (false);
		TractorIcon.SetActive (false);
		TractorTralliIcon.SetActive (false);
		TractorTralliMan.SetActive (false);
		HarvestMan.SetActive (false);
		TractorMan.SetActive (false);
		TractorFuel.SetActive (false);
		ThresherFuel.SetActive (false);
		TractorTralliFuel.SetActive (false);
		GamePlayController.SendMessage ("initPlayerPosition",gameObject);
		SelectButton.SetActive (false);
		DisSelectButton.SetActive (false);
		DriveController.SetActive (false);
		JoyStick.SetActive(true);
		Init ();
	}

	void Init()
	{
		selectedVehicle = null;
		Maincamera.SetActive (false);
		Dude.SetActive (true);
		// Checks start 1 s after Start and repeat every 1 s; distance is measured from this
		// object's position, not from Dude's.
		InvokeRepeating ("VehicleUpdate", 1f , 1f);

	}


	void CalculateDistance()
	{
		// While driving the check is skipped, so selectedVehicle keeps the driven vehicle that
		// VehicleDisSelection needs.
		if(!isDudeDriver)
		{
			for (int i = 0; i < vehicles.Length; i++) 
			{
				if (vehicles [i]) 
				{
					float distance = Vector3.Distance (vehicles [i].transform.position, transform.position);
					// Null entries are skipped. A far vehicle clears the selection, but the loop
					// stops at the first near one, so array order decides: with vehicles 0 and 2
					// both in range, 0 is picked.
					if (distance <= minDistanceFromVehicle) {
						selectedVehicle = vehicles [i];
						SelectButton.SetActive (true);
						break;
					} else {
						selectedVehicle = null;
						SelectButton.SetActive (false);
					}
				}

			}
		}
	}


	void VehicleUpdate()
	{
		CalculateDistance ();
	}

	public void VehicleSelection()
	{
		DriveController.SetActive (true);
		SelectButton.SetActive (false);
		DisSelectButton.SetActive (true);
		JoyStick.SetActive(false);
		if (selectedVehicle) 
		{
			for (int i = 0; i < vehicles.Length; i++) 
			{
				if (vehicles [i] == selectedVehicle) {
					
					Debug.Log("vehicle at index "+i);
					GamePlayController.SendMessage ("SelectingVehicle", i);
					isDudeDriver = true;
					selectedVehicle.SendMessage ("StartComsumption");
					// Indices 0, 1 and 2 each light their own icon, driver figure and fuel display
					// and set one flag; other indices only send the two messages.
					if (i == 0) {
						TractorTralliIcon.SetActive (true);
						TractorTralliMan.SetActive (true);
						TractorTralliFuel.SetActive (true);
						isTractorTralli = true;
					} else if (i == 1) {
						HarvestIcon.SetActive (true);
						HarvestMan.SetActive (true);
						ThresherFuel.SetActive (true);
						isThresher = true;
					} else if (i == 2) {
						TractorIcon.SetActive (true);
						TractorMan.SetActive (true);
						TractorFuel.SetActive (true);
						isTractor = true;

					}
				}
			}
		} else 
		{
			Debug.Log ("No Vehicle Selected ........");
		}
		// These run even when no vehicle was selected, so the view switches either way.
		Maincamera.SetActive (true);
		Dude.SetActive (false);
	}
	public void VehicleDisSelection()
	{
		selectedVehicle.SendMessage ("StopComsumption");
		Maincamera.SetActive (false);
		Dude.SetActive (true);
		// Child 0 of each vehicle serves as the character's exit point; selectedVehicle must be
		// set when this runs.
		Dude.transform.position = selectedVehicle.transform.GetChild (0).position;
		Debug.Log(" selectedVehicle "+selectedVehicle.name+" getoutpos "+ selectedVehicle.transform.GetChild (0).gameObject.name);
		isDudeDriver = false;
		DisSelectButton.SetActive (false);
		DriveController.SetActive (false);
		JoyStick.SetActive(true);
		if (HarvestIcon.activeSelf) {
			HarvestIcon.SetActive (false);
		}
		if (TractorIcon.activeSelf) {
			TractorIcon.SetActive (false);
		}
		if (TractorTralliIcon.activeSelf) {
			TractorTralliIcon.SetActive (false);
		}
		if (TractorTralliMan.activeSelf) {
			TractorTralliMan.SetActive (false);
		}
		if (HarvestMan.activeSelf) {
			HarvestMan.SetActive (false);
		}
		if (TractorMan.activeSelf) {
			TractorMan.SetActive (false);
		}
		isTractorTralli = false;
		isThresher = false;
		isTractor = false;
		TractorFuel.SetActive (false);
		ThresherFuel.SetActive (false);
		TractorTralliFuel.SetActive (false);

	}
}
