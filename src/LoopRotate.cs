using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
				gameObject.transform.Rotate (new Vector3 (0, 0, 0));
				// -1080 degrees is three full turns, repeated forever at speed 5.
				iTween.RotateTo (gameObject, iTween.Hash ("y", -1080f, "loopType", iTween.LoopType.loop, "speed", 5f, "easeType", iTween.EaseType.linear));

		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
