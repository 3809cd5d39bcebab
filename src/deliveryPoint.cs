/*
 * When an object named "Colliders" enters this trigger, the script freezes the
 * "Model_Trucks_Flatbed" truck. It then branches on the level number stored in PlayerPrefs under
 * "levelCondiotions". Each branch hides controls, starts the fade coroutine on the Track's
 * trackGameObjects, waits two seconds and moves named scene objects into place through
 * moveParkingPoint. Afterwards showUnloadAnim starts the timer flag and shows the controls again.
 * In level 4 it first runs a timed tire animation with a second fade. Repeated entries share
 * GameManager.Instance.parkCounter, and the fields tObj, rcccam, tireAnim and trains must be
 * assigned before any entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deliveryPoint : MonoBehaviour {

	public GameObject rcccam;
	public GameObject[] cams;
	bool firsttime=false;
	public GameObject[] trains;

	public GameObject tireAnim;
	bool once = false;
	/// <summary>
	/// Cached in Start from the object named "Track". Every branch uses it, so an entry before
	/// Start has run, or a scene with no "Track", throws.
	/// </summary>
	private trackGameObjects tObj;

	void Start()
	{
		tObj = GameObject.Find ("Track").GetComponent<trackGameObjects>();
	}
	void Update () {

	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each yield also delays the
	/// StartCoroutine at the end. For levels 3 to 8, showUnloadAnim starts only after the
	/// two-second wait. For any other level it starts at once.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="Colliders")
		{
			// Zeroing the velocity and then setting isKinematic stops physics from moving the
			// truck while objects are repositioned.
			GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
			GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody>().isKinematic = true;
			if(PlayerPrefs.GetInt("levelCondiotions") ==3 || PlayerPrefs.GetInt("levelCondiotions") ==8)
			{
				
				// The block runs only when the counter was 0 before this increment. For example, a
				// second "Colliders" entry during the two-second wait raises it from 1 to 2 and
				// skips the block. The first entry then resets it to 0 at the end of the block.
				GameManager.Instance.parkCounter++;
				if(GameManager.Instance.parkCounter ==1)
				{
					tObj.map.SetActive(false);
					moveParkingPoint ("DeliveryPoint", new Vector3 (322f, -50f, 542f), new Vector3 (90f, 90f, 0f));

					tObj.hideControls();
					GameManager.Instance.showCraneControls = true;
					tObj.tranparancy = 0f;
					tObj.tranparancy1 = 1f;
					// Every branch uses the same sequence: set both transparency fields, start
					// fadeOut, wait 2 seconds, then reposition objects.
					StartCoroutine(tObj.fadeOut());
					yield return new WaitForSeconds (2f);
					tObj.map.SetActive(true);


					rcccam.SetActive(false);
					GameObject.Find ("Path5").transform.GetChild (0).gameObject.SetActive (true);

					tObj.map.GetComponent<KGFMapSystem>().SetTarget(GameObject.Find ("CraneMachine"));
					// Requires trains to have at least two entries here, and at least three in the
					// level 6 branch.
					trains[1].SetActive(true);
					moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (105f, 33.48f, 167f), new Vector3 (0f, 180f, 0f));
					moveParkingPoint ("CraneMachine", new Vector3 (684.6f, 30.78f, 512.3f), new Vector3 (0f, 90f, 0f));
					moveParkingPoint ("PakingPoint", new Vector3 (684.27f, -50f, 539.7f), new Vector3 (90f, 270f, 0f));
					moveParkingPoint ("dumCol", new Vector3 (-8.826f, 75.16f, -1411f), new Vector3 (-180f, 0f, -180f));


					GameManager.Instance.parkCounter = 0;
				}
			}else if(PlayerPrefs.GetInt("levelCondiotions") ==4){
				
				GameManager.Instance.parkCounter++;
				if(GameManager.Instance.parkCounter ==1)
				{
					tObj.map.SetActive(false);
					tObj.hideControls();
					tObj.tranparancy = 0f;
					tObj.tranparancy1 = 1f;
					StartCoroutine(tObj.fadeOut());
					yield return new WaitForSeconds (2f);
					// Moves "pause" and "Timer" to world y 10. showUnloadAnim moves them back
					// later, using local y values 0.2 and 2.3.
					iTween.MoveTo(GameObject.Find ("pause"),iTween.Hash("y",10f,"time",0.1f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(GameObject.Find ("Timer"),iTween.Hash("y",10f,"time",0.1f,"easetype",iTween.EaseType.linear));
					tObj.map.SetActive(true);
					moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (535.6f, 33.48f, 613.15f), new Vector3 (0f, 180f, 0f));
					rcccam.SetActive(false);

					tireAnim.SetActive(true);
					moveParkingPoint ("DeliveryPoint", new Vector3 (322f, -50f, 542f), new Vector3 (90f, 90f, 0f));
					moveParkingPoint ("PakingPoint", new Vector3 (400.84f, 31.07f, 243.39f), new Vector3 (90f, 180f, 0f));

					GameManager.Instance.parkCounter = 0;
				}
			}else if(PlayerPrefs.GetInt("levelCondiotions") ==5){

				GameManager.Instance.parkCounter++;
				if(GameManager.Instance.parkCounter ==1)
				{
					GameObject.Find ("Path9").transform.GetChild (0).gameObject.transform.localPosition = new Vector3 (-396.2663f,31.23f,442.726f);
					tObj.hideControls();
					GameManager.Instance.showCraneControls = true;
					tObj.tranparancy = 0f;
					tObj.tranparancy1 = 1f;
					StartCoroutine(tObj.fadeOut());
					yield return new WaitForSeconds (2f);
					tObj.map.SetActive(true);
					rcccam.SetActive(false);


					moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (105f, 33.48f, 167f), new Vector3 (0f, 180f, 0f));
					moveParkingPoint ("CraneMachine", new Vector3 (522.7f, 30.78f, 825f), new Vector3 (0f, 180f, 0f));
					moveParkingPoint ("DeliveryPoint", new Vector3 (322f, -50f, 542f), new Vector3 (90f, 90f, 0f));
					moveParkingPoint ("PakingPoint", new Vector3 (506.43f, -50f, 818f), new Vector3 (90f, 270f, 0f));
					moveParkingPoint ("dumCol", new Vector3 (-8.826f, 75.16f, -202f), new Vector3 (-180f, 0f, -180f));


					GameManager.Instance.parkCounter = 0;
				}
			}else if(PlayerPrefs.GetInt("levelCondiotions") ==6){
				GameManager.Instance.parkCounter++;
				if(GameManager.Instance.parkCounter ==1)
				{
					tObj.hideControls();
					GameManager.Instance.showCraneControls = true;
					tObj.tranparancy = 0f;
					tObj.tranparancy1 = 1f;
					StartCoroutine(tObj.fadeOut());
					yield return new WaitForSeconds (2f);
					tObj.map.SetActive(true);
					rcccam.SetActive(false);
					tObj.map.GetComponent<KGFMapSystem>().SetTarget(GameObject.Find ("CraneMachine"));
					trains[2].SetActive(true);
					moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (105f, 33.48f, 167f), new Vector3 (0f, 180f, 0f));
					moveParkingPoint ("CraneMachine", new Vector3 (325.2f, 30.78f, 555.6f), new Vector3 (0f, 28.38f, 0f));
					moveParkingPoint ("DeliveryPoint", new Vector3 (322f, -50f, 542f), new Vector3 (90f, 90f, 0f));
					moveParkingPoint ("PakingPoint", new Vector3 (320.6f, -50f, 572.4f), new Vector3 (90f, 180f, 0f));
					moveParkingPoint ("dumCol", new Vector3 (-718f, 75f, -899f), new Vector3 (-180f, 90f, -180f));
					GameManager.Instance.parkCounter = 0;
				}
			}else if(PlayerPrefs.GetInt("levelCondiotions") ==7){
				GameManager.Instance.parkCounter++;
				if(GameManager.Instance.parkCounter ==1)
				{
					tObj.map.SetActive(false);
					tObj.hideControls();
					GameManager.Instance.showCraneControls = true;
					tObj.tranparancy = 0f;
					tObj.tranparancy1 = 1f;
					StartCoroutine(tObj.fadeOut());
					yield return new WaitForSeconds (2f);
					tObj.map.SetActive(true);
					rcccam.SetActive(false);
					tObj.map.GetComponent<KGFMapSystem>().SetTarget(GameObject.Find ("CraneMachine"));
					moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (105f, 33.48f, 167f), new Vector3 (0f, 180f, 0f));
					moveParkingPoint ("CraneMachine", new Vector3 (132.9f, 30.78f, 416f), new Vector3 (0f, 270f, 0f));
					moveParkingPoint ("DeliveryPoint", new Vector3 (322f, -50f, 542f), new Vector3 (90f, 90f, 0f));
					moveParkingPoint ("PakingPoint", new Vector3 (111f, -50f, 412.1f), new Vector3 (90f, 180f, 0f));
					moveParkingPoint ("dumCol", new Vector3 (-23f, 75f, -210f), new Vector3 (-180f, 0f, -180f));
					GameManager.Instance.parkCounter = 0;
				}
			}
			StartCoroutine (showUnloadAnim());
		}

	}

	IEnumerator showUnloadAnim()
	{
		yield return new WaitForSeconds (0.5f);
		// The level 4 timeline runs 2 s in OnTriggerEnter, then 0.5 + 4 s here, then a second fade
		// and 2 s more. Controls therefore return about 8.5 s after entry.
		if(PlayerPrefs.GetInt("levelCondiotions") ==4)
		{
			yield return new WaitForSeconds (4f);

			tObj.tranparancy = 0f;
			tObj.tranparancy1 = 1f;
			StartCoroutine(tObj.fadeOut());
			yield return new WaitForSeconds (2f);
			tObj.starttime = true;
			tObj.ShowControls ();
			tireAnim.SetActive(false);
			// Moves the truck from x 535.6, where the trigger placed it, to x 506.99, keeping the
			// same height and rotation.
			moveParkingPoint ("Model_Trucks_Flatbed", new Vector3 (506.99f, 33.48f, 613.15f), new Vector3 (0f, 180f, 0f));
			rcccam.SetActive(true);
			iTween.MoveTo(GameObject.Find ("pause"),iTween.Hash("y",0.2f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find ("Timer"),iTween.Hash("y",2.3f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear));
		}else{
			// Other levels only set the timer flag and show the controls, with no second fade.
			GameObject.Find ("Track").GetComponent<trackGameObjects> ().starttime = true;
			GameObject.Find ("Track").GetComponent<trackGameObjects> ().ShowControls ();
		}
		print ("shop cam off");
	}

	/// <summary>
	/// GameObject.Find returns only active objects and null otherwise, so a misnamed or inactive
	/// target throws here. Rotation is set as local Euler angles in degrees.
	/// </summary>
	void moveParkingPoint(string name,Vector3 pos,Vector3 rot)
	{
		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.localEulerAngles = rot;
	}


}
