/*
 * Ends the game when any collider enters this trigger, unless the Track's trackGameObjects already
 * reports a crash or timeOver.
 */
using UnityEngine;

public class waterGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider other) {

		if (!GameObject.Find ("Track").GetComponent<trackGameObjects> ().crashed) {
			// When timeOver is set, entering the trigger does nothing.
			if (!GameObject.Find ("Track").GetComponent<trackGameObjects> ().timeOver) {
				GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
				Handheld.Vibrate ();
				GameObject.Find("Track").GetComponent<trackGameObjects> ().GameOver ();
			}
		}
				
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
