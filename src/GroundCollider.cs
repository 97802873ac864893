using UnityEngine;

public class GroundCollider : MonoBehaviour 
{
	public GameObject gp;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// The game ends 3 s after touching the ground collider, through gp's levelFailed.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag ("GroundCollider")) {
			Debug.Log ("Game Over");
			Invoke ("GameOver", 3f);
		}
	}
	void GameOver()
	{
		gp.SendMessage ("levelFailed");
	}
}
