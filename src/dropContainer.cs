/*
 * Stages the next step of a level when a pickCont object enters this trigger. It reads the level
 * number saved in PlayerPrefs under levelCondiotions and a counter shared through GameManager. It
 * then destroys the object, activates containers and arrows, teleports vehicles and the showCont
 * marker, switches to rcccam, sets GameManager.Instance.objName and slides the btn1 to btn4
 * buttons. The handler runs as a coroutine so some levels can wait between steps. The public
 * oneByOne flag must be true for it to act, and it is cleared after each handled entry. Update
 * separately watches Excavator1's rotation in level 1 to set GameManager's first flag at most
 * once.
 */
using UnityEngine;
using System.Collections;

public class dropContainer : MonoBehaviour {
	/// <summary>
	/// Containers and arrows are toggled by fixed index, and levels 3, 7 and 8 reach index 3. Each
	/// array therefore needs at least four entries assigned, or an IndexOutOfRangeException is
	/// thrown.
	/// </summary>
	public GameObject[] Containers;
	public GameObject[] arrows;
	int countCont;
	/// <summary>
	/// Collider passed straight to the PakingPoint collisionDetector's OnTriggerEnter, so that
	/// handler runs as if this collider had physically entered it.
	/// </summary>
	public Collider col;
	/// <summary>
	/// Arms the trigger handler; it is set to false after every handled pickCont entry, and nothing
	/// in this class sets it back to true.
	/// </summary>
	public bool oneByOne;
	bool first;

	// Use this for initialization
	void Start ()
	{

	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so the WaitForSeconds
	/// yields pause only this handler. The counter and oneByOne resets come after those waits, so a
	/// second pickCont entering during a wait still sees oneByOne true, raises the counter to 2 and
	/// takes the second branch.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "pickCont" && oneByOne) 
		{
			// The counter lives on GameManager and is shared by every dropContainer; the == 2
			// branch is reached only when it already stood at 1 before this entry.
			GameManager.Instance.countContainers++;
			if (GameManager.Instance.countContainers == 1) {
				print ("count1");
				Destroy (other.gameObject);
				if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
				print ("count3");
					GameManager.Instance.objName = "cont2";
					Containers [0].SetActive (true);
					Containers [1].SetActive (true);

				GameObject.Find ("showCont").transform.localPosition = new Vector3 (68.91589f, 33.01384f, 159.9731f);
						GameObject.Find ("showCont").transform.localEulerAngles = new Vector3 (0, 270f, 0);

					GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
					// Feeds col into the parking point's trigger handler directly instead of
					// waiting for a physical overlap.
					GameObject.Find ("PakingPoint").GetComponent<collisionDetector> ().OnTriggerEnter (col);
					// Loop runs i = 1 to 4: btn1 and btn2 slide to local x -8 and btn3 and btn4 to
					// x 8 over one second with a spring ease. The same slide is repeated in the
					// branches below.
					for (int i = 1; i < 5; i++) {
						if (i < 3) {
							iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
						} else {
							iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
						}

					}
				}else if (PlayerPrefs.GetInt ("levelCondiotions") == 3) {
				// Level 3 first places showCont and collapses tRod and huk with near-instant 0.01
				// s tweens, then parks the flatbed. After 1.5 s it switches from cams[0] to rcccam
				// and triggers the parking point.
				GameObject.Find ("showCont").transform.localPosition = new Vector3 (73.84f, 31.69f, 162.19f);
				GameObject.Find ("showCont").transform.localEulerAngles = new Vector3 (0, 0, 0);
				iTween.ScaleTo (GameObject.Find ("tRod"), iTween.Hash ("y", 0.1f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.MoveTo (GameObject.Find ("tRod"), iTween.Hash ("z", 3.037f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.MoveTo (GameObject.Find ("huk"), iTween.Hash ("z", 2.917f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));

				// The flatbed is made non-kinematic, moved and rotated, then made kinematic again,
				// so physics does not push it off the new pose afterwards.
				GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = false;
				GameObject.Find ("Model_Trucks_Flatbed").transform.localPosition = new Vector3 (66.44f, 32.64f, 165.6f);
				GameObject.Find ("Model_Trucks_Flatbed").transform.localEulerAngles = new Vector3 ( 0, 180f, 0);
				GameObject.Find ("Excavator1").transform.localEulerAngles = new Vector3 (-90f,0,0);
				GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;
				arrows [2].SetActive (true);
				arrows [1].SetActive (false);
				Containers [2].SetActive (true);
				// Pauses this coroutine for 1.5 s of scaled game time; the counter reset after the
				// branch waits too.
				yield return new WaitForSeconds (1.5f);
				GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().cams [0].SetActive (false);
				GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
				GameObject.Find ("PakingPoint").GetComponent<collisionDetector> ().OnTriggerEnter (col);
				for (int i = 1; i < 5; i++) {
					if (i < 3) {
						iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
					} else {
						iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
					}

				}
			}else if (PlayerPrefs.GetInt ("levelCondiotions") == 6) {
								// Level 6 sets objName to cont2 here, but it is overwritten with
								// PakingPoint further down, so PakingPoint is what remains.
								GameManager.Instance.objName = "cont2";
								Containers [0].SetActive (true);		
							GameObject.Find ("Track").GetComponent<trackGameObjects> ().ShowControls ();
							GameManager.Instance.ShowButtons = false;
							Containers [1].SetActive (true);
							GameObject.Find ("cont2").SetActive (false);
							GameObject.Find ("Model_Trucks_Flatbed1").transform.localPosition = new Vector3 (49.53f, 33.42f, 138f);
							GameObject.Find ("Model_Trucks_Flatbed1").transform.localEulerAngles = new Vector3 (0, 270f, 0);
							// The trailer is held kinematic while the flatbed is moved away, and
							// gets physics back one second later.
							GameObject.Find ("Model_Trailer").GetComponent<Rigidbody> ().isKinematic = true;
							GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
							GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;

							GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (100f, 31.06f, 798.9f);
							GameObject.Find ("PakingPoint").transform.localEulerAngles = new Vector3 (90f, -126.31f, 0f);
							GameManager.Instance.objName = "PakingPoint";
							for (int i = 1; i < 5; i++) {
									if (i < 3) {
											iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
									} else {
											iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
									}

							}
							// Two half-second waits: the flatbed is hidden at 0.5 s and the
							// trailer becomes non-kinematic at 1 s.
							yield return new WaitForSeconds (0.5f);
							GameObject.Find ("Model_Trucks_Flatbed").SetActive (false);
							yield return new WaitForSeconds (0.5f);
							GameObject.Find ("Model_Trailer").GetComponent<Rigidbody> ().isKinematic = false;
				}
				else if (PlayerPrefs.GetInt ("levelCondiotions") == 7) {
						// Level 7 repeats the level 3 setup and also swaps the index 3 arrow and
						// container and levelB entries 2 and 3. After 2 s it brings in
						// Model_Trucks_Flatbed2 and points objName at pointer.
						GameObject.Find ("showCont").transform.localPosition = new Vector3 (73.84f, 31.69f, 162.19f);
						GameObject.Find ("showCont").transform.localEulerAngles = new Vector3 (0, 0, 0);
						iTween.ScaleTo (GameObject.Find ("tRod"), iTween.Hash ("y", 0.1f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("tRod"), iTween.Hash ("z", 3.037f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("huk"), iTween.Hash ("z", 2.917f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));

						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = false;
						GameObject.Find ("Model_Trucks_Flatbed").transform.localPosition = new Vector3 (66.44f, 32.64f, 165.6f);
						GameObject.Find ("Model_Trucks_Flatbed").transform.localEulerAngles = new Vector3 (0, 180f, 0);
						GameObject.Find ("Excavator1").transform.localEulerAngles = new Vector3 (-90f, 0, 0);
						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;
						arrows [2].SetActive (true);
						arrows [1].SetActive (false);
						Containers [2].SetActive (true);
						arrows[3].SetActive(false);
						Containers[3].SetActive(true);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().cams [0].SetActive (false);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
						GameObject.Find("Track").GetComponent<trackGameObjects>().levelB[2].SetActive(false);
						GameObject.Find("Track").GetComponent<trackGameObjects>().levelB[3].SetActive(true);
						yield return new WaitForSeconds (2f);
						// Flatbed2 is left non-kinematic after placement, so physics acts on it
						// from its new pose.
						GameObject.Find ("Model_Trucks_Flatbed2").GetComponent<Rigidbody> ().isKinematic = false;
						GameObject.Find ("Model_Trucks_Flatbed2").transform.localPosition = new Vector3(319f,31f,788.8f);
						GameObject.Find("Model_Trucks_Flatbed2").transform.localEulerAngles = new Vector3 (0, 180f, 0);						
						GameObject.Find ("Track").GetComponent<trackGameObjects> ().ShowControls ();
						GameManager.Instance.ShowButtons = false;
						GameObject.Find("Model_Trucks_Flatbed").SetActive(false);
						GameManager.Instance.objName = "pointer";
						for (int i = 1; i < 5; i++) {
								if (i < 3) {
										iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
								} else {
										iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
								}

						}

						
				}else if (PlayerPrefs.GetInt ("levelCondiotions") == 8) {
					// Level 8 alternates between two setups. From 0 the first entry makes
					// eighthlevelCounter1 1 and runs the first setup. The next entry makes it 2,
					// runs the second and resets it to 0, so a third entry starts over with the
					// first.
					GameManager.Instance.eighthlevelCounter1++;
					if (GameManager.Instance.eighthlevelCounter1 == 1) {
						GameManager.Instance.objName = "cont2";
						print ("error");
						Containers [0].SetActive (true);
						Containers [1].SetActive (true);
						GameObject.Find ("Model_Trucks_Flatbed1").transform.localPosition = new Vector3 (58.86f, 33.59f, 150.35f);
						GameObject.Find ("Model_Trucks_Flatbed1").transform.localEulerAngles = new Vector3 (0f, 270f, 0f);

						GameObject.Find ("showCont").transform.localPosition = new Vector3 (51.9f, 31.69f, 162.19f);
						GameObject.Find ("showCont").transform.localEulerAngles = new Vector3 (0, 0, 0);
						iTween.ScaleTo (GameObject.Find ("tRod"), iTween.Hash ("y", 0.1f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("tRod"), iTween.Hash ("z", 3.037f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("huk"), iTween.Hash ("z", 2.917f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));


						GameObject.Find ("Excavator1").transform.localEulerAngles = new Vector3 (-90f, 0f, 0f);

						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
						GameObject.Find ("Track").GetComponent<trackGameObjects> ().ShowControls ();
						GameManager.Instance.ShowButtons = false;
						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;


						GameObject.Find ("DeliveryPoint").transform.localPosition = new Vector3 (100f, 31.06f, 798.9f);
						GameObject.Find ("DeliveryPoint").transform.localEulerAngles = new Vector3 (90f, -126.31f, 0f);
						// objName ends as DeliveryPoint in this setup, replacing the cont2 set
						// above.
						GameManager.Instance.objName = "DeliveryPoint";

						for (int i = 1; i < 5; i++) {
							if (i < 3) {
								iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
							} else {
								iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
							}
						}
					}else if (GameManager.Instance.eighthlevelCounter1 == 2) {
						print ("error1");
						// The second setup mirrors level 7 but also hides both
						// Model_Trucks_Flatbed and Model_Trucks_Flatbed1 before the wait.
						GameManager.Instance.objName = "Model_Trucks_Flatbed";
						GameObject.Find ("showCont").transform.localPosition = new Vector3 (73.84f, 31.69f, 162.19f);
						GameObject.Find ("showCont").transform.localEulerAngles = new Vector3 (0, 0, 0);
						iTween.ScaleTo (GameObject.Find ("tRod"), iTween.Hash ("y", 0.1f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("tRod"), iTween.Hash ("z", 3.037f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						iTween.MoveTo (GameObject.Find ("huk"), iTween.Hash ("z", 2.917f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = false;
						GameObject.Find ("Model_Trucks_Flatbed").transform.localPosition = new Vector3 (66.44f, 32.64f, 165.6f);
						GameObject.Find ("Model_Trucks_Flatbed").transform.localEulerAngles = new Vector3 (0, 180f, 0);
						GameObject.Find ("Excavator1").transform.localEulerAngles = new Vector3 (-90f, 0, 0);
						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;
						arrows [2].SetActive (true);
						arrows [1].SetActive (false);
						Containers [2].SetActive (true);
						arrows[3].SetActive(false);
						Containers[3].SetActive(true);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().cams [0].SetActive (false);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
						GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody> ().isKinematic = true;
						GameObject.Find ("Model_Trucks_Flatbed").SetActive (false);
						GameObject.Find ("Model_Trucks_Flatbed1").SetActive (false);
						GameObject.Find("Track").GetComponent<trackGameObjects>().levelB[2].SetActive(false);
						GameObject.Find("Track").GetComponent<trackGameObjects>().levelB[3].SetActive(true);
						yield return new WaitForSeconds (2f);
						GameObject.Find ("Model_Trucks_Flatbed2").GetComponent<Rigidbody> ().isKinematic = false;
						GameObject.Find ("Model_Trucks_Flatbed2").transform.localPosition = new Vector3(319f,31f,788.8f);
						GameObject.Find("Model_Trucks_Flatbed2").transform.localEulerAngles = new Vector3 (0, 180f, 0);						
						GameObject.Find ("Track").GetComponent<trackGameObjects> ().ShowControls ();
						GameManager.Instance.ShowButtons = false;
						GameManager.Instance.objName = "pointer";
						for (int i = 1; i < 5; i++) {
							if (i < 3) {
								iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
							} else {
								iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
							}

						}

						// Resetting after the 2 s wait is what sends the next level 8 entry back
						// to the first setup.
						GameManager.Instance.eighthlevelCounter1 = 0;
					}
				}
				// Returns the shared counter to 0 so the next entry takes the == 1 branch again.
				// For level values other than 1, 3, 6, 7 and 8, the destroy and these resets are
				// all this branch does.
				GameManager.Instance.countContainers = 0;
				oneByOne = false;
			}
			else if (GameManager.Instance.countContainers == 2) {
				print ("count2");
				// Second-entry branch: objName points at Model_Trucks_Flatbed whatever the level.
				GameManager.Instance.objName = "Model_Trucks_Flatbed";
				Destroy (other.gameObject);
				if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
					Containers [1].SetActive (true);
				}
				else if(PlayerPrefs.GetInt("levelCondiotions") == 3) {
						arrows[3].SetActive(false);
						Containers[3].SetActive(true);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().cams [0].SetActive (false);
						GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().rcccam.SetActive (true);
						GameObject.Find("PakingPoint").GetComponent<collisionDetector> ().OnTriggerEnter(col);

				}
				else if (PlayerPrefs.GetInt ("levelCondiotions") == 8) {
					// eighthlevelCounter2 is only counted and logged here; this class never resets
					// it.
					GameManager.Instance.eighthlevelCounter2++;
					if (GameManager.Instance.eighthlevelCounter2 == 1) {
						print ("error");
					}else if (GameManager.Instance.eighthlevelCounter2 == 2) {
						print ("error1");

					}
				}
				countCont = 0;

				for (int i = 1; i < 5; i++) {
					if (i < 3) {
						iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", -8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
					} else {
						iTween.MoveTo (GameObject.Find ("btn" + i), iTween.Hash ("x", 8.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.spring));
					}

				}
				GameManager.Instance.countContainers = 0;
		
		}
			// Disarms the handler after any pickCont entry that got this far, whichever branch
			// ran.
			oneByOne = false;

	}

}
/// <summary>
/// Only in level 1, once oneByOne has been cleared and first is still false, this checks Excavator1
/// every frame.
/// </summary>
void Update ()
	{
		if (!GameManager.Instance.first && !oneByOne) {
			if(PlayerPrefs.GetInt("levelCondiotions") == 1) {
					// rotation.z is the z component of the quaternion, not an angle in degrees.
					// The check passes only strictly between -0.5383251 and -0.4390675: for
					// example, -0.5 passes while -0.6 and -0.4 do not.
					if (GameObject.Find ("Excavator1").transform.rotation.z > -0.5383251f) {
						if (GameObject.Find ("Excavator1").transform.rotation.z < -0.4390675f) {
							// indi2 persists in PlayerPrefs; if it is already 1 from an earlier
							// run, this check never sets first.
							if (PlayerPrefs.GetInt ("indi2") == 0) {
									PlayerPrefs.SetInt ("indi2", 1);
									GameManager.Instance.first = true;
							}
						}

						}

			}
		}
	
	}
}
