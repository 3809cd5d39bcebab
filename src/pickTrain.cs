/*
 * Replaces any object tagged "train" that enters this trigger with dumTrain, destroying the
 * original.
 */
using UnityEngine;

public class pickTrain : MonoBehaviour 
{
	public GameObject dumTrain;
	void Start () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "train") 
		{
			Destroy (other.gameObject);
			dumTrain.SetActive (true);
		}
	}
	void Update () 
	{
		
	}
}
