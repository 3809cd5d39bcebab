/*
 * 1.5 s after a liftCont object enters this trigger, it is attached to Lifter and given dumCont's
 * local pose. Then, depending on the saved level number, GameManager.objName and the PakingPoint
 * or DeliveryPoint marker move to the next target.
 */
using UnityEngine;
using System.Collections;

public class liftContainer : MonoBehaviour {
	public GameObject dumCont;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "liftCont") {
			yield return new WaitForSeconds (1.5f);
			other.gameObject.transform.parent = GameObject.Find ("Lifter").transform;
			// Local values are copied, so the container matches dumCont's pose only if dumCont is
			// also a child of Lifter.
			other.gameObject.transform.localPosition = dumCont.transform.localPosition;
			other.gameObject.transform.localRotation = dumCont.transform.localRotation;
			if (PlayerPrefs.GetInt ("levelCondiotions") == 4 || PlayerPrefs.GetInt ("levelCondiotions") == 7 || PlayerPrefs.GetInt ("levelCondiotions") == 8) {
					GameManager.Instance.objName = "PakingPoint";	
							GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (65.8f, 34.01f, 95.42f);
							GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0f, 0f);
			}else if (PlayerPrefs.GetInt ("levelCondiotions") == 5) {			
				GameManager.Instance.countCont ++;
				// Level 5 alternates on GameManager.countCont. The first lift targets
				// DeliveryPoint; the second targets PakingPoint and resets the count to 0.
				if (GameManager.Instance.countCont == 1) {
					GameManager.Instance.objName = "DeliveryPoint";
					GameObject.Find ("DeliveryPoint").transform.localPosition = new Vector3 (74.66f,34.01f,95.42f);
						GameObject.Find ("DeliveryPoint").transform.eulerAngles = new Vector3 (90, 0f, 0f);
				}else if (GameManager.Instance.countCont == 2) {
					GameManager.Instance.objName = "PakingPoint";
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (71.48f,34.01f,95.42f);
					GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0f, 0f);
					GameManager.Instance.countCont = 0;
				}
			}
	}

}

	void Update ()
	{
	
	}
}
