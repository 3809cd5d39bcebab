/*
 * Attaches a container tagged "pickCont" to the "huk" object when it enters this trigger, then
 * advances the level's guidance arrows. The oneByOne flag on the "showCont" dropContainer acts as
 * a lock: it must be false to pick, and picking sets it true, so one container is held at a time.
 * The PlayerPrefs level picks what follows.
 */
using UnityEngine;

public class pickContainers : MonoBehaviour 
{
	public GameObject col;
	public GameObject[] Arrws;
	public bool firstArrows;
	void Start () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "pickCont" && !GameObject.Find ("showCont").GetComponent <dropContainer> ().oneByOne) 
		{
			GameObject.Find ("showCont").GetComponent <dropContainer> ().oneByOne = true;	
			other.gameObject.transform.parent = GameObject.Find ("huk").transform;
			if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
				// Levels 1 and 6 and the first level-8 pick snap the container to local x -0.16
				// under the hook, keeping its y and z. col is shown only on the first such pick,
				// guarded by rotArrows.
				other.gameObject.transform.localPosition = new Vector3 (-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
				if (GameManager.Instance.rotArrows == false) {
					col.SetActive (true);
					GameManager.Instance.rotArrows = true;
				}
			} else if (PlayerPrefs.GetInt ("levelCondiotions") == 3 || PlayerPrefs.GetInt ("levelCondiotions") == 7) {
				if (GameManager.Instance.firstArrow == false) {
					// Switches the visible arrow from Arrws[0] to Arrws[1], once per firstArrow
					// flag.
					GameManager.Instance.objName = "Model_Trucks_Flatbed";
					Arrws [0].SetActive (false);
					Arrws [1].SetActive (true);
					GameManager.Instance.firstArrow = true;
				}
			} else if (PlayerPrefs.GetInt ("levelCondiotions") == 6) {
				other.gameObject.transform.localPosition = new Vector3 (-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
				if (GameManager.Instance.rotArrows == false) {
					col.SetActive (true);
					GameManager.Instance.rotArrows = true;
				}
			} else if (PlayerPrefs.GetInt ("levelCondiotions") == 8) {
				// Counts level-8 picks. Pick 1 is handled like level 1, pick 2 switches arrows,
				// and later picks only attach the container.
				GameManager.Instance.eighthlevelCounter++;
				if (GameManager.Instance.eighthlevelCounter == 1) {
					other.gameObject.transform.localPosition = new Vector3 (-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
					if (GameManager.Instance.rotArrows == false) {
						col.SetActive (true);
						GameManager.Instance.rotArrows = true;
					}
				} else if(GameManager.Instance.eighthlevelCounter == 2){
					// secArrow alternates. When it is false, arrow 0 gives way to arrow 1 and it
					// becomes true; when it is true, arrow 2 gives way to arrow 3 and it becomes
					// false.
					if (GameManager.Instance.secArrow == false) {
						GameManager.Instance.objName = "Model_Trucks_Flatbed";
						Arrws [0].SetActive (false);
						Arrws [1].SetActive (true);
						GameManager.Instance.secArrow = true;
					} else {
						GameManager.Instance.secArrow = false;
						Arrws [2].SetActive (false);
						Arrws [3].SetActive (true);
					}
				}
			}
		}
	}

	void Update () 
	{
	}
}
