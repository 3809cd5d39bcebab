/*
 * When an object named "Colliders" enters, snaps the car named FirstCarname to Pos and rot and
 * hands physics to SecondCarName. GameManager.Instance.stopRePos makes this happen once:
 * reposTruck sets it, and later entries are ignored. The level decides whether the "arrowPoint51"
 * marker is shown, and for level 2 it is left as is. For levels not listed, only the snap happens,
 * and it repeats on each entry because stopRePos stays false.
 */
using UnityEngine;

public class repositionVehicle : MonoBehaviour 
{
	public Vector3 Pos;
	public Vector3 rot;
	public string FirstCarname;
	public string SecondCarName;
	void Start () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Colliders") 
		{
			if (!GameManager.Instance.stopRePos) {
				// Pos is local to the car's parent, but rot is a world rotation.
				GameObject.Find (FirstCarname).transform.localPosition = Pos;
				GameObject.Find (FirstCarname).transform.eulerAngles = rot;
				if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
					reposTruck ("Industrial_Bag_Slab_1", "Pick Slab");
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = true;
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 2) {
					reposTruck ("Model_Trucks_Flatbed1", "Pick Slab");
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 3) {
					reposTruck ("Industrial_Pallet_Stack_340", "Pick Cement Pack");
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = true;
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 4) {
					reposTruck ("Brick6", "Pick Bricks");
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = true;
				} else if (PlayerPrefs.GetInt ("levelCondiotions") == 8) {
					reposTruck ("Industrial_Bag_Stack_80", "Pick Slabs");
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = true;
				}
			}
		}
	}
	void reposTruck (string target, string tarText)
	{
		// Freezing FirstCarname's Rigidbody and releasing SecondCarName's switches which vehicle
		// physics drives.
		GameObject.Find (FirstCarname).GetComponent <Rigidbody> ().isKinematic = true;
		GameObject.Find (SecondCarName).GetComponent <Rigidbody> ().isKinematic = false;
		// Slides "button5" to local x 4 over one second; loadSlabs.showDest slides it to x 8.
		iTween.MoveTo (GameObject.Find ("button5"), iTween.Hash ("x", 4f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameManager.Instance.stopRePos = true;
	}
	void Update () 
	{
		
	}
}
