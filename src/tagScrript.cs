/*
 * Polls every frame and, on level 2 once showtag is set, pops tag1 to tag5 up to full scale and
 * then hides them again. firsttimetag is cleared after the first run, so the pop happens once.
 */
using UnityEngine;

public class tagScrript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameManager.Instance.firsttimetag && GameManager.Instance.showtag && PlayerPrefs.GetInt("levelCondiotions") == 2) 
		{
			for (int i = 1; i <= 5; i++) {
				// Each grow tween names hidetags as its completion callback, so hidetags runs once
				// per tag. Each run schedules a four-second-delayed shrink of all five tags.
				iTween.ScaleTo (GameObject.Find ("tag" + i), iTween.Hash ("x", 1f, "y", 1f, "z", 1f, 
			                                                          "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.linear, 
			                                                          "oncomplete", "hidetags", "oncompletetarget", gameObject));
			
			}
			GameManager.Instance.firsttimetag = false;

		}
	}
	void hidetags()
	{
		for (int i = 1; i <= 5; i++) {
			iTween.ScaleTo (GameObject.Find ("tag" + i), iTween.Hash ("x", 0f, "y", 0f, "z", 0f, 
		                                                          "time", 1f, "delay", 4f, "easetype", iTween.EaseType.linear));
			
		}
	}
}
