/*
 * When "Colliders" enters, the script hides controls, freezes the entering object's root Rigidbody
 * and runs the Track fade. After two seconds it restores controls, sets starttime and poses "Hand"
 * and "Hand2". Two seconds later it destroys this trigger object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class diggingProcess : MonoBehaviour {

	private trackGameObjects tObj;


	void Start()
	{
		tObj = GameObject.Find("Track").GetComponent<trackGameObjects>();
	}

	IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="Colliders")
		{
			tObj.hideControls(); 
			other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			tObj.tranparancy = 0f;
			tObj.tranparancy1 = 1f;
			StartCoroutine(tObj.fadeOut());
			yield return new WaitForSeconds (2f);


			tObj.ShowControls();
			tObj.starttime = true;
			GameObject.Find ("Hand2").transform.localEulerAngles = new Vector3 (0f, 7f, 0f);
			GameObject.Find ("Hand").transform.localEulerAngles = new Vector3 (0f, 21f, 0f);
			// desObj is invoked by its name as a string, so renaming the method breaks this call.
			Invoke ("desObj", 2f);

		}
	}
	void desObj()
	{
		Object.Destroy (this.gameObject);
	}
	void moveCar(string name,Vector3 pos,Vector3 rot)
	{
		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.localEulerAngles = rot;
	}

	void Update () {

	}
}
