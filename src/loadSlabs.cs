/*
 * Moves slabs, cement packs or bricks from the "Slabs" group onto a truck or path group when an
 * object named "SlabContainer" enters this trigger, one load per entry. The level stored in
 * PlayerPrefs under "levelCondiotions" picks the target group, the placement markers and the tag.
 * GameManager.Instance.countSlabs picks which placement is used. GameManager.Instance.onceTime
 * gates each load: it must be false for an entry to count, and every handled load sets it true.
 * The last load of a level calls showDest, which swaps which vehicle physics drives, and moves
 * "PakingPoint" to a level-specific spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadSlabs : MonoBehaviour 
{
	/// <summary>
	/// Placement markers: each loaded item is moved to one of these positions, and in levels 4 and
	/// 8 it also takes the marker's rotation.
	/// </summary>
	public GameObject slab1;
	public GameObject slab2;
	public GameObject slab3;
	public GameObject slab4;
	/// <summary>
	/// Set true by showDest once the last load is placed; nothing in this class reads it.
	/// </summary>
	public bool hideArrow;
	void Start () 
	{
	
	}
	/// <summary>
	/// Only the object named "SlabContainer" counts; entries by anything else change nothing.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "SlabContainer") {
			// While onceTime stays true, further entries are ignored and the count does not rise.
			// The count rises on every accepted entry, so the first accepted entry gives 1 and
			// selects the first placement.
			if (GameManager.Instance.onceTime == false) {	
				GameManager.Instance.countSlabs = GameManager.Instance.countSlabs + 1;
				if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
					if (GameManager.Instance.countSlabs == 1) {
						// Setting transform.parent appends the moved object as the last child of
						// TruckSlabs, and the next item in "Slabs" shifts into index 1.
						// GetChild(2) therefore reaches the moved slab only if TruckSlabs held
						// exactly two children before. For example, with children 0 and 1 already
						// there, the first load lands at 2 and the second at 3.
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = slab1.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "slab";
						// After the first load, liftslabs is cleared and the "arrowPoint51" marker
						// that repositionVehicle turns on for this level is hidden.
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 2) {
						// Same move for the second load; the first slab is now child 2, so this
						// one becomes child 3.
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = slab2.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "slab";
						// The second load is the last for level 1, so showDest runs and the
						// parking marker is placed.
						showDest ();
						GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (184.8f, 27.3f, 95.1f);
						// The rotation is set in world space, while the position above is local to
						// the marker's parent.
						GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0, 0);
						GameManager.Instance.onceTime = true;
					}
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 2) {
					if (GameManager.Instance.countSlabs == 1) {
						// Level 2 stacks onto "Path3" instead of a truck. The new items are read
						// at indices 6 and 7, so Path3 needs six children beforehand.
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("Path3").transform;
						GameObject.Find ("Path3").transform.GetChild (6).transform.position = slab1.transform.position;
						GameObject.Find ("Path3").transform.GetChild (6).transform.tag = "slab";
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 2) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("Path3").transform;
						GameObject.Find ("Path3").transform.GetChild (7).transform.position = slab2.transform.position;
						GameObject.Find ("Path3").transform.GetChild (7).transform.tag = "slab";
						showDest ();
						GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (307.6f, 27f, 645.3f);
						GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0, 0);
						GameManager.Instance.onceTime = true;
					}
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 3) {
					if (GameManager.Instance.countSlabs == 1) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = slab1.transform.position;
						// Level 3 follows level 1's layout but tags the loads "cement".
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "cement";
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 2) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = slab2.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "cement";
						showDest ();
						GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (306.09f, 27f, 648.7f);
						GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0, 0);
						GameManager.Instance.onceTime = true;
					}
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 4) {
					if (GameManager.Instance.countSlabs == 1) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = slab1.transform.position;
						// Level 4 also copies the marker's rotation and tags the loads "Brick".
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.eulerAngles = slab1.transform.eulerAngles;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "Brick";
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 2) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = slab2.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.eulerAngles = slab2.transform.eulerAngles;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "Brick";
						showDest ();
						GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (306.09f, 27f, 648.7f);
						GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0, 0);
						GameManager.Instance.onceTime = true;
					}
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 8) {
					// Level 8 takes four loads. The first two go to TruckSlabs at slab3 and slab4
					// and are tagged "slab". The third and fourth go to TruckSlabs1 at slab1 and
					// slab2 and are tagged "cement". Only the fourth calls showDest.
					if (GameManager.Instance.countSlabs == 1) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = slab3.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.eulerAngles = slab3.transform.eulerAngles;
						GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "slab";
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 2) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = slab4.transform.position;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.eulerAngles = slab4.transform.eulerAngles;
						GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "slab";
						// Unlike the other levels, the second load here does not call showDest;
						// liftslabs and the arrow are set as for the first load.
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 3) {
						// TruckSlabs1 starts a second stack, so its indices 2 and 3 again assume
						// two existing children.
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs1").transform;
						GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.position = slab1.transform.position;
						GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.eulerAngles = slab1.transform.eulerAngles;
						GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.tag = "cement";
						GameManager.Instance.liftslabs = false;
						GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
						print ("firstslab");
						GameManager.Instance.onceTime = true;
					} else if (GameManager.Instance.countSlabs == 4) {
						GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs1").transform;
						GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.position = slab2.transform.position;
						GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.eulerAngles = slab2.transform.eulerAngles;
						GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.tag = "cement";
						showDest ();
						// Level 8 moves the parking marker only after the fourth load.
						GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (304.8f, 27f, 647.2f);
						GameObject.Find ("PakingPoint").transform.eulerAngles = new Vector3 (90, 0, 0);
						GameManager.Instance.onceTime = true;
					}
				}
			}
		}
	}
	/// <summary>
	/// Hands control to the flatbed. Flatbed1's Rigidbody goes non-kinematic so physics moves it,
	/// and the buggy's goes kinematic so forces no longer move it. repositionVehicle.reposTruck
	/// makes a similar swap for its configured cars and slides "button5" to x 4, while this slides
	/// it to x 8 over one second.
	/// </summary>
	void showDest()
	{
		// GameObject.Find returns only active objects, so each named object must exist and be
		// active, or the component access throws.
		GameObject.Find ("Model_Trucks_Flatbed1").GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("Model_Misc_Buggy").GetComponent<Rigidbody> ().isKinematic = true;
		iTween.MoveTo (GameObject.Find ("button5"), iTween.Hash ("x", 8f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		hideArrow = true;
		GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
	}

	void Update () 
	{
	
	}
}
