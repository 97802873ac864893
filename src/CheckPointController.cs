using UnityEngine;

public class CheckPointController : MonoBehaviour 
{
	public GameObject NextCheckPoint;
	public float NextCPTime;
	public bool isFinal = false;

	public CheckPointHander CPH;

	public GameObject gameplay;
	public Timer ChTimer;

	// Use this for initialization
	void Start () 
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Car Collider")) {
			GetComponent<Renderer>().enabled = false;
			GetComponent<Collider>().enabled = false;
			Invoke("Reset",0.2f);
		}
	}
    
    /// <summary>
    /// Runs 0.2 s after the car enters, and the object is destroyed 0.2 s after that; its collider is
    /// off from the entry, so the checkpoint cannot fire twice.
    /// </summary>
    void Reset()
    {

        Destroy(this.gameObject,0.2f);
		if (NextCheckPoint) 
		{
			NextCheckPoint.SetActive (true);
		}

		if (isFinal) 
		{
			// Only the checkpoint flagged final ends the run; the others activate the next one and
			// restart the timer with their own time.
			gameplay.SendMessage ("levelComplete");
		}

		CPH.UpdateTargetCount ();
		ChTimer.StartTimer (NextCPTime);
    }
}
