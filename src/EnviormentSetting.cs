/*
 * Switches the level scenery between a green look and a snow look. It assigns one material per
 * scenery group to the Renderer of every object in that group's array, then enables the matching
 * map object; the Snow object is on only for the snow look. Start hides both maps and Snow, then
 * calls ChangeEnviorment once. Every element of the group arrays needs a Renderer component.
 */
using UnityEngine;

public class EnviormentSetting : MonoBehaviour
{
    public Material SnowRoad, SnowGround, SnowTrees, SnowRocks, SnowHomes, SnowWood, SnowParkingArea, SnowRoadEnd;

    public Material GreenRoad, GreenGround, GreenTrees, GreenRocks, GreenHomes, GreenWood, GreenParkingArea, GreenRoadEnd;

    public GameObject[] Road;
    public GameObject[] Ground;
    public GameObject[] Trees;
    public GameObject[] Wood;
    public GameObject[] ParkingArea, RoadEnd;
    public GameObject[]  Rocks;
    public GameObject[]  Homes;

    public GameObject GreenMap, SnowMap;
    public GameObject Snow;

	public GameObject BlackOut;
    /// <summary>
    /// Static, so the flag outlives a scene reload within one run of the game. When true, the next
    /// ChangeEnviorment call applies green; when false, it applies snow.
    /// </summary>
    public static bool isGreenEnviorment;

    // Use this for initialization
    void Start()
    {
        GreenMap.SetActive(false);
        SnowMap.SetActive(false);
        Snow.SetActive(false);
        ChangeEnviorment();


    }


    /// <summary>
    /// Toggles rather than sets. With the flag false (its default), the call applies snow and sets
    /// it true; the next call, including the one in Start after a reload, applies green and sets it
    /// false.
    /// </summary>
    public void ChangeEnviorment()
    {
        Debug.Log("&&&&& " + isGreenEnviorment);

		BlackOut.SetActive (true);

        if (isGreenEnviorment)
        {
            isGreenEnviorment = false;
            GreenEnviorment();
            Snow.SetActive(false);
        }
        else
        {
            isGreenEnviorment = true;
            SnowEnviorment();
            Snow.SetActive(true);
        }      

    }

    /// <summary>
    /// Applies the Green materials in the same group order as SnowEnviorment, then shows GreenMap
    /// and hides SnowMap; an empty array simply skips its group.
    /// </summary>
    void GreenEnviorment()
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = GreenRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = GreenGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = GreenTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = GreenWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = GreenParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = GreenRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = GreenRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = GreenHomes;
        }
        GreenMap.SetActive(true);
        SnowMap.SetActive(false);

    }

    /// <summary>
    /// Snow counterpart of GreenEnviorment; the Snow object itself is enabled by ChangeEnviorment,
    /// not here.
    /// </summary>
    void SnowEnviorment()
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = SnowRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = SnowGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = SnowTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = SnowWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = SnowParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = SnowRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = SnowRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = SnowHomes;
        }
        SnowMap.SetActive(true);
        GreenMap.SetActive(false);

    }
  
}
