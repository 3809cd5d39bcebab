/*
 * Ends the game on the first collision with a hurdle- or TrafficCar-tagged object, vibrating the
 * handheld device once.
 */
using UnityEngine;

public class hurdleDectecter : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "hurdle" || other.gameObject.tag == "TrafficCar") {
			// The crashed flag on Track makes every later hit do nothing.
			if (!GameObject.Find ("Track").GetComponent<trackGameObjects>().crashed) {
			print ("GameOver");
			GameObject.Find ("Track").GetComponent<trackGameObjects> ().crashed = true;
			Handheld.Vibrate ();
			GameObject.Find ("Track").GetComponent<trackGameObjects>().GameOver();
			}
		}
	}
}
