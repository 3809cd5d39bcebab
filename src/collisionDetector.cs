/*
 * Ends a parking attempt when a collider named "Colliders" arrives, either from checkDistance's
 * direct call or from a trigger contact. Unless the track reports game over, it marks the win,
 * pauses audio, stops the timer and hides the controls and bar. It then freezes the truck, slides
 * in a completion panel and may raise the saved Level by one. The panel's tween calls
 * hideLevelCompBox when it ends, which shows an ad and freezes time.
 */
using UnityEngine;
using System.Collections;

public class collisionDetector : MonoBehaviour {

	private bool once, oneTime;
	
	private int nextlevel;
	public bool gameWin;

	public GameObject track, rcccam, PumpAnim;

	private checkDistance cDist;
	Vector3 pPos;
	Vector3 pRot;
	void Start () {
	
		GameObject.Find("Stop").GetComponent<checkDistance>();

		pRot = pPos = Vector3.zero;
		once = true;
		gameWin = false;
		oneTime = false;
		
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Public so checkDistance can pass the track's collider directly; Unity also calls it on
	/// trigger contact.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if(track.GetComponent<trackGameObjects>().gameOver != true){
			print("hghgfg");
			if(other.gameObject.name == "Colliders"){
					gameWin = true;
					AudioListener.pause = true;
					
					GameManager.Instance.parkCounter = 0;
					
					GameObject.Find("bar").SetActive(false);
					
					track.GetComponent<trackGameObjects>().starttime = false;
					track.GetComponent<trackGameObjects>().hideControls();
				
					iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10f, "time", 1f, "easetype", iTween.EaseType.linear ));
				
					iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y",10f,"time",1f,"easetype",iTween.EaseType.linear));
					
							if(once == true){
							
							// Zeroing velocity and making the body kinematic stops physics from
							// moving the truck further.
							GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
							GameObject.Find ("Model_Trucks_Flatbed").GetComponent<Rigidbody>().isKinematic = true;
				LevelCompBox();					

							// Progress unlocks only when levelCondiotions equals Level. For
							// example, both at 3 writes Level 4. Values with no branch, such as 8
							// or 0, leave Level unchanged.
							if(PlayerPrefs.GetInt("levelCondiotions") == PlayerPrefs.GetInt("Level")){
							if(PlayerPrefs.GetInt("Level") == 1){
								print("L1");
								PlayerPrefs.SetInt("Level", 2);
							}else if(PlayerPrefs.GetInt("Level") == 2){
								print("L2");
								PlayerPrefs.SetInt("Level", 3);
							}else if(PlayerPrefs.GetInt("Level") == 3){
								print("L3");
								PlayerPrefs.SetInt("Level", 4);
							}else if(PlayerPrefs.GetInt("Level") == 4){
								print("L4");
								PlayerPrefs.SetInt("Level", 5);
							}else if(PlayerPrefs.GetInt("Level") == 5){
								print("L5");
								PlayerPrefs.SetInt("Level", 6);
							}else if(PlayerPrefs.GetInt("Level") == 6){
								print("L6");
								PlayerPrefs.SetInt("Level", 7);
							}else if(PlayerPrefs.GetInt("Level") == 7){
								print("L7");
								PlayerPrefs.SetInt("Level", 8);
							}
					
						}
							}

							print(PlayerPrefs.GetInt("Level"));
	
		}else{
			print("GAmeOver");
		}
	}
	}
	
	/// <summary>
	/// Moves the parking point, then after 2 seconds places the truck. It then plays PumpAnim with
	/// rcccam off for 6 seconds, moves the truck again and opens the completion panel.
	/// </summary>
	IEnumerator showAnim(){
		iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y",10f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10f, "time", 1f, "easetype", iTween.EaseType.linear ));
		
		moveParkingPoint("PakingPoint", new Vector3(322, -50, 542),new Vector3(90,90,0));
		yield return new WaitForSeconds(2);
		moveParkingPoint("Model_Trucks_Flatbed", new Vector3(400.6f,33.48f,203.1f), new Vector3(0,270,0));
		PumpAnim.SetActive(true);
		rcccam.SetActive(false);
		yield return new WaitForSeconds(6);
		PumpAnim.SetActive(false);
		rcccam.SetActive(true);
		moveParkingPoint("Model_Trucks_Flatbed", new Vector3(400.6f,33.48f,242.6f), new  Vector3(0,270,0));
		LevelCompBox();
	}
	
	void LevelCompBox(){
		iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y",10f,"time",1f,"easetype",iTween.EaseType.linear));
		
		
		iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10f, "time", 1f, "easetype", iTween.EaseType.linear ));
		
		
		iTween.MoveTo(GameObject.Find("camera"), iTween.Hash("y",10f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		track.GetComponent<trackGameObjects>().timetxt.color = new Color(1, 1, 1, 0);
		// A levelCondiotions value from 1 to 7 gets LevelComplete, and any other value gets
		// Congrats. Either tween calls hideLevelCompBox on this object after its 1-second slide.
		if(PlayerPrefs.GetInt("levelCondiotions") >= 1 && PlayerPrefs.GetInt("levelCondiotions") <= 7){
			iTween.MoveTo(GameObject.Find("LevelComplete"), iTween.Hash("y",0f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","hideLevelCompBox","oncompletetarget",this.gameObject));		
		}else{
			iTween.MoveTo(GameObject.Find("Congrats"), iTween.Hash("y",0f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","hideLevelCompBox","oncompletetarget",this.gameObject));		
		}
	}
	
	void hideLevelCompBox(){
		AudioListener.pause = true;
		TsAdsManager.ShowChartboost();
		// A timeScale of 0 makes Time.deltaTime zero, so per-frame progress such as
		// checkDistance's bar fill stops.
		Time.timeScale = 0;
	
	}

	/// <summary>
	/// Sets local values, so pos and rot are relative to the object's parent.
	/// </summary>
	void moveParkingPoint(string name, Vector3 pos, Vector3 rot){
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
	}
}
