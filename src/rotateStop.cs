/*
 * At scene start, begins a looping linear spin of "Stop 3D" to 1080 degrees about y at speed 100.
 */
using UnityEngine;

public class rotateStop : MonoBehaviour 
{
	void Start () 
	{
		iTween.RotateTo(GameObject.Find ("Stop 3D"), iTween.Hash("y", 1080f, "loopType", iTween.LoopType.loop, "speed", 100f,"easeType",iTween.EaseType.linear));
	}
	void Update () 
	{
	}
}
