/*
 * When the object named "Colliders" enters, slides "truck2" to local x -680.1 over one second
 * after a half-second delay.
 */
using UnityEngine;

public class pathcollider2 : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			iTween.MoveTo (GameObject.Find ("truck2"), iTween.Hash ("x", -680.1f, "time", 1.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void Update () 
	{
	
	}
}
