/*
 * When the object named "Colliders" enters, logs a message and slides "car7" and "car8" along
 * local x together, taking 2 and 3 seconds after a shared 0.5 s delay.
 */
using UnityEngine;

public class pathcollider4 : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			print ("su ja");
			iTween.MoveTo (GameObject.Find ("car7"), iTween.Hash ("x", -747.5f, "time", 2.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("car8"), iTween.Hash ("x", -638f, "time", 3.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void Update () 
	{
	
	}
}
