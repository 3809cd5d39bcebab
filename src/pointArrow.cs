using UnityEngine;

public class pointArrow : MonoBehaviour 
{
	public string name;
	void Start () 
	{
		// Starts the ping-pong tween once. The object is found by name, so it needs a unique scene
		// name.
		iTween.MoveTo (GameObject.Find(name), iTween.Hash( "y", -15f, "time", 0.8f, "islocal", true, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
	void Update () 
	{
	}
}
