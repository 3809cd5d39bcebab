/*
 * Animates the main menu. Start sets the frame rate, unpauses audio and slides Play and RateUs
 * into place. When Play arrives, scalebtn starts its pulse. Escape brings the exit box down and
 * shrinks both buttons, setting btnPress so that playGame and rateUs do nothing. yesfunc quits the
 * app. nofunc moves the box away, restores the buttons and restarts the pulse.
 */
using UnityEngine;

public class MainMenuEffects : MonoBehaviour {
	private bool btnPress = false;
	
	// Use this for initialization
	void Start () {
        // vSync is off so that targetFrameRate can take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 45;
        // Unpauses all audio in case an earlier scene left AudioListener paused.
        AudioListener.pause = false;
        btnPress = false;

        // When Play reaches its spot, oncomplete calls scalebtn on this object.
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", -1.64f, "y", -1.6f, "speed", 1f, "delay", 1f,
            "easetype", iTween.EaseType.easeOutBack,
            "oncomplete", "scalebtn", "oncompletetarget", gameObject ));

        iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("x", 1.61f, "y", -1.6f, "speed", 1f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey stays true on every frame the key is held, so these tweens are restarted each of
        // those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(GameObject.Find("MainBox"), iTween.Hash("y", -0.11f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            
            btnPress = true;
            iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 0f,"y",0f,
                        "time", 0.1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(GameObject.Find("RateUs"), iTween.Hash("x", 0f, "y", 0f,
                        "time", 0.1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
            
        }
	}

	void playGame(){
		if(!btnPress)
			Application.LoadLevel ("2Levels");
	}

	void yesfunc() {
		Application.Quit();
	}

	void nofunc() {
        btnPress = false;
        iTween.MoveTo(GameObject.Find("MainBox"), iTween.Hash("y", 10f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        
        // Play is set back to scale 1, and scalebtn then restarts the pulse.
        iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1f, "y", 1f,
            "time", 0.1f, "delay", 1f, "easetype", iTween.EaseType.linear,
            "oncomplete", "scalebtn", "oncompletetarget", gameObject));
        iTween.ScaleTo(GameObject.Find("RateUs"), iTween.Hash("x", 1f, "y", 1f,
                        "time", 0.1f, "delay", 1f, "easetype", iTween.EaseType.linear));
	}


    void scalebtn()
    {

        // Loops back and forth between the current scale and 1.1 until another tween replaces it.
        iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1.1f, "y", 1.1f,
                        "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.pingPong));

    }

	/// <summary>
	/// Ignored while the exit box is shown.
	/// </summary>
	void rateUs(){
		if(!btnPress)
		TsAdsManager.RateUs ();
	}

	
	
}
