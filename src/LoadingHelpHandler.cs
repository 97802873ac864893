using UnityEngine;

public class LoadingHelpHandler : MonoBehaviour {
		public GameObject Help1,Help2,Help3;
		// Use this for initialization
		void Start () 
		{
				Help1.SetActive (false);
				Help2.SetActive (false);
				Help3.SetActive (false);
				// Range(0, 3) on ints returns 0, 1 or 2: 0 shows Help1, 2 shows Help2 and 1 shows
				// Help3.
				int i = Random.Range (0, 3);

				if (i == 0) {
						Help1.SetActive (true);
				} else if (i == 2) {
						Help2.SetActive (true);
				} else {
						Help3.SetActive (true);
				}
		}
}
