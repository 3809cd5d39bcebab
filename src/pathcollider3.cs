/*
 * When the object named "Colliders" enters, logs a message and slides "car6" to local x -647.1
 * over 1.2 seconds after a 0.5 s delay.
 */
using UnityEngine;

public class pathcollider3 : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			print ("hu ja");
			iTween.MoveTo (GameObject.Find ("car6"), iTween.Hash ("x", -647.1f, "time", 1.2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void Update () 
	{
	
	}
}
