/*
 * When the object named "Colliders" enters, slides "truck3" to local x -718 over 1.5 seconds after
 * half a second.
 */
using UnityEngine;

public class pathcollider5 : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			iTween.MoveTo (GameObject.Find ("truck3"), iTween.Hash ("x", -718f, "time", 1.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void Update () 
	{
	
	}
}
