using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a one-time arrow hint when anything enters this trigger. btnArrow4 is hidden and btnArrow1
/// shown for 2.5 seconds, then all four btnArrow markers are hidden and this object destroys
/// itself.
/// </summary>
public class showCollider : MonoBehaviour 
{

	void Start () 
	{
		
	}
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the wait does not block the
	/// frame.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other) 
	{
		GameObject.Find ("btnArrow4").GetComponent <MeshRenderer> ().enabled = false;
		GameObject.Find ("btnArrow1").GetComponent <MeshRenderer> ().enabled = true;
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("btnArrow1").GetComponent <MeshRenderer> ().enabled = false;
		GameObject.Find ("btnArrow2").GetComponent <MeshRenderer> ().enabled = false;
		GameObject.Find ("btnArrow3").GetComponent <MeshRenderer> ().enabled = false;
		GameObject.Find ("btnArrow4").GetComponent <MeshRenderer> ().enabled = false;
		Destroy (gameObject);


	}

	void Update () 
	{
		
	}
}
