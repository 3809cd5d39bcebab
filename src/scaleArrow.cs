using UnityEngine;

public class scaleArrow : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Pulses the scale between the current size and 0.025 on x and y, leaving z unchanged.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.025f, "y", 0.025f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
