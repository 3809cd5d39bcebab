/*
 * When the object named "Colliders" enters, moves "car11" and "car12" along local z, to 339 over 3
 * s and to 266 over 2 s, both after 0.5 s.
 */
using UnityEngine;

public class pathcollider6 : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			iTween.MoveTo (GameObject.Find ("car11"), iTween.Hash ("z", 339f, "time", 3.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("car12"), iTween.Hash ("z", 266f, "time", 2.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void Update () 
	{
	
	}
}
