/*
 * Ends the game when this object hits something tagged terrain, through the trackGameObjects
 * component on the object named Track.
 */
using UnityEngine;
using System.Xml.Serialization;

public class terrainGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision other) {
		if(other.gameObject.tag == "terrain") 
		{
				if(!GameObject.Find("Track").GetComponent<trackGameObjects>().crashed)
				{
					print ("GameOver");
					// The flag is set before GameOver runs, so later contacts skip the ending.
					GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
					Handheld.Vibrate ();
					GameObject.Find("Track").GetComponent<trackGameObjects> ().GameOver ();
				}

		}
	}

	void Update () {
	
	}
}
