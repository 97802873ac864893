using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each vehicle. Between StartComsumption and StopComsumption the fuel goes down with game time
/// and the gauge shows the part left. An empty tank uses no more.
/// </summary>
public class VehicleFuel : MonoBehaviour
{
	public float fuel = 100f;
	public float maxFuel = 100f;
	public float consumptionPerSecond = 1f;
	public Image FuelGauge;
	bool isConsuming = false;

	public void StartComsumption()
	{
		isConsuming = true;
	}

	public void StopComsumption()
	{
		isConsuming = false;
	}

	void Update ()
	{
		if (!isConsuming || fuel <= 0)
			return;
		fuel -= consumptionPerSecond * Time.deltaTime;
		if (fuel < 0)
			fuel = 0;
		FuelGauge.fillAmount = fuel / maxFuel;
	}
}
