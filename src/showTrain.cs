using UnityEngine;

/// <summary>
/// When an object tagged "dumTrain" enters, hides it and activates the train for the current level:
/// DTrain for levels 2, 5 and 7, Trains[1] for 3 and 8, and Trains[2] for 6. It then calls
/// collisionDetector.OnTriggerEnter on "PakingPoint" directly with col, as if col had entered that
/// trigger.
/// </summary>
public class showTrain : MonoBehaviour 
{
	public GameObject DTrain;
	public GameObject[] Trains;
	public Collider col;
	void Start () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "dumTrain") 
		{
			other.gameObject.SetActive (false);
			if (PlayerPrefs.GetInt ("levelCondiotions") == 2 || PlayerPrefs.GetInt ("levelCondiotions") == 5 || PlayerPrefs.GetInt ("levelCondiotions") == 7) {
				DTrain.SetActive (true);
			} else if (PlayerPrefs.GetInt ("levelCondiotions") == 3 || PlayerPrefs.GetInt ("levelCondiotions") == 8) {
				Trains [1].SetActive (true);
			} else if (PlayerPrefs.GetInt ("levelCondiotions") == 6) {
				Trains [2].SetActive (true);
			}

			GameObject.Find ("PakingPoint").GetComponent <collisionDetector> ().OnTriggerEnter (col);
		} 
	}

	void Update () 
	{
		
	}
}
