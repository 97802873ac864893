using UnityEngine;

public class GamehelpController : MonoBehaviour
{

	/// <summary>
	/// Holds three help objects; this component does not use them.
	/// </summary>
	public GameObject help1,help2,help3;
    // Use this for initialization
    void Start ()
    {
	   
	}

	// Update is called once per frame
	void Update ()
    {
	
	}
}
