using UnityEngine;

/// <summary>
/// On the gameplay controller. currentLevel is static, so the level chosen on the level select
/// carries into the level; 0 is level one. Vehicles are in the order of FarmerController.vehicles.
/// </summary>
public class PlayerPositionManager : MonoBehaviour
{
	public static int currentLevel = 0;

	public Transform[] StartPoints;
	public GameObject[] Vehicles;
	public GameObject VehicleCamera;

	void initPlayerPosition(GameObject player)
	{
		player.transform.position = StartPoints [currentLevel].position;
	}

	/// <summary>
	/// The camera keeps its offset and follows the vehicle as its child.
	/// </summary>
	void SelectingVehicle(int index)
	{
		VehicleCamera.transform.SetParent (Vehicles [index].transform, false);
	}
}
