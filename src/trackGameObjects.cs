using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The gameplay scene's controller, on the object named Track. It shows the chosen level, runs its
/// timer, fades the screen for the stage set-ups and ends the run on game over.
/// </summary>
public class trackGameObjects : MonoBehaviour {

	public Collider col;
	public GameObject map;
	// One per level, index levelCondiotions - 1.
	public GameObject[] levelB;
	public GameObject controls;
	public Renderer fadeScreen;
	public Text timetxt;
	// Seconds a level gets.
	public float levelTime = 300f;
	public bool starttime;
	public bool timeOver;
	public bool crashed;
	public bool gameOver;
	public float tranparancy;
	public float tranparancy1;
	private float timeLeft;

	void Start () {
		for (int i = 0; i < levelB.Length; i++) {
			levelB [i].SetActive (i == PlayerPrefs.GetInt ("levelCondiotions") - 1);
		}
		timeLeft = levelTime;
		starttime = true;
		GameManager.Instance.showtag = true;
	}

	void Update () {
		if (starttime) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				timeLeft = 0;
				timeOver = true;
				GameOver ();
			}
			timetxt.text = string.Format ("{0:00}:{1:00}", (int)timeLeft / 60, (int)timeLeft % 60);
		}
	}

	/// <summary>
	/// Stops the timer, hides the controls and slides the GameOver panel in, as LevelComplete comes.
	/// </summary>
	public void GameOver () {
		gameOver = true;
		starttime = false;
		hideControls ();
		iTween.MoveTo (GameObject.Find ("GameOver"), iTween.Hash ("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void hideControls () {
		controls.SetActive (false);
	}

	public void ShowControls () {
		controls.SetActive (true);
	}

	/// <summary>
	/// The callers set tranparancy 0 and tranparancy1 1. The screen darkens over 2 s while they
	/// rearrange the stage, then clears over 1 s.
	/// </summary>
	public IEnumerator fadeOut () {
		while (tranparancy < 1f) {
			tranparancy += Time.deltaTime / 2f;
			fadeScreen.material.color = new Color (0, 0, 0, tranparancy);
			yield return null;
		}
		while (tranparancy1 > 0f) {
			tranparancy1 -= Time.deltaTime;
			fadeScreen.material.color = new Color (0, 0, 0, tranparancy1);
			yield return null;
		}
		fadeScreen.material.color = new Color (0, 0, 0, 0);
	}
}
