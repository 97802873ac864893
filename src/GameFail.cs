using UnityEngine;

public class GameFail : MonoBehaviour {

	public GameObject GameFailed;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// A Player collision shows the fail panel 1.5 s later and slows time to 0.0001, nearly
	/// stopping play rather than freezing it.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			Invoke ("PlayerOnGround", 1.5f);
		}
	}

	public void PlayerOnGround()
	{
		GameFailed.SetActive (true);
		Time.timeScale = 0.0001f;
		Debug.Log ("GameOver");
	}
	void Update () {
	
	}
}
