/*
 * Loads one object onto the lifter when it enters this trigger. In each level only objects with
 * that level's tag are taken; they are re-parented under Slabs and snapped to tempSlab.
 * GameManager.liftslabs then blocks further loads while it stays true.
 */
using UnityEngine;

public class liftSlab : MonoBehaviour {
	public GameObject tempSlab;
	public GameObject col;


	// Use this for initialization
	void Start ()
	{

	
	}
	
	void OnTriggerEnter (Collider other)
	{
		print ("showarrow");
		// This runs for every collider, whatever its tag: arrowPoint51's renderer is turned on
		// unless the loadSlabs on col has hideArrow set.
		if (!col.GetComponent<loadSlabs> ().hideArrow) {
			GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = true;
		}

		if (PlayerPrefs.GetInt ("levelCondiotions") == 1 || PlayerPrefs.GetInt ("levelCondiotions") == 2) {
			if (other.gameObject.tag == "slabs" && !GameManager.Instance.liftslabs) {
					other.gameObject.transform.parent = GameObject.Find ("Slabs").transform;
					// Levels 1 to 3 copy only the world position and keep the load's rotation;
					// levels 4 and 8 also copy rotation.
					other.gameObject.transform.position = tempSlab.transform.position;
					if (PlayerPrefs.GetInt ("levelCondiotions") == 1 || PlayerPrefs.GetInt ("levelCondiotions") == 2) {
						GameManager.Instance.onceTime = false;
					}
					// Setting liftslabs, together with clearing onceTime, happens in every branch
					// that accepts a load.
					GameManager.Instance.liftslabs = true;
				}
		
		} else if (PlayerPrefs.GetInt ("levelCondiotions") == 3) {
				if (other.gameObject.tag == "cements" && !GameManager.Instance.liftslabs) {
					other.gameObject.transform.parent = GameObject.Find ("Slabs").transform;
					other.gameObject.transform.position = tempSlab.transform.position;
					GameManager.Instance.onceTime = false;
					GameManager.Instance.liftslabs = true;
				}
		} else if (PlayerPrefs.GetInt ("levelCondiotions") == 4) {
				if (other.gameObject.tag == "Bricks" && !GameManager.Instance.liftslabs) {
					other.gameObject.transform.parent = GameObject.Find ("Slabs").transform;
					other.gameObject.transform.position = tempSlab.transform.position;
					other.gameObject.transform.eulerAngles = tempSlab.transform.eulerAngles;
					GameManager.Instance.onceTime = false;
					GameManager.Instance.liftslabs = true;
				}
		}else if (PlayerPrefs.GetInt("levelCondiotions") == 8) {
			// Level 8 takes slabs only while GameManager.countSlabs is below 2, and takes cements
			// at any count. For example, at a count of 2 a slabs-tagged object matches neither
			// branch and is ignored.
			if (other.gameObject.tag == "slabs" && !GameManager.Instance.liftslabs && GameManager.Instance.countSlabs < 2) {
				other.gameObject.transform.parent = GameObject.Find ("Slabs").transform;
				other.gameObject.transform.position = tempSlab.transform.position;
				other.gameObject.transform.eulerAngles = tempSlab.transform.eulerAngles;
				GameManager.Instance.onceTime = false;
				GameManager.Instance.liftslabs = true;
			}
			else if (other.gameObject.tag == "cements" && !GameManager.Instance.liftslabs) {
				other.gameObject.transform.parent = GameObject.Find ("Slabs").transform;
				other.gameObject.transform.position = tempSlab.transform.position;
				other.gameObject.transform.eulerAngles = tempSlab.transform.eulerAngles;
				GameManager.Instance.onceTime = false;
				GameManager.Instance.liftslabs = true;
			}
		}
	}


	
	void Update ()
	{
	
	}
}
