/*
 * Runs the level select screen. Start unlocks buttons up to the saved highest level and slides the
 * eight level buttons into a two-row grid one after another. level(num) starts loading the
 * gameplay scene in the background for an unlocked level, and Update then fills the loading bar.
 * Escape returns to scene 0.
 */
using UnityEngine;

public class LevelsEffects : MonoBehaviour
{
	static private int Level = 1;
	private bool loading;
	/// <summary>
	/// These are the local x targets for level1 to level8. The first four use row y[0] and the last
	/// four use row y[1].
	/// </summary>
	float[] x = new float[8]{-2.36f,-0.68f,0.99f,2.62f,-2.52f,-0.85f,0.79f,2.42f};
	float[] y = new float[2]{0f,-0.88f};
	static int levelCondiotions = 1;
	private bool btnPress;
	float delay= 0.2f;
	AsyncOperation load;
	public GameObject loadingMenu;

	void Start(){
		loading = false;
		btnPress = false;
		Level = 1 ;
		// A missing key reads as 0, so on first run the value is stored as 1 and level 1 starts
		// unlocked.
		if (PlayerPrefs.GetInt ("Level") == 0) {
		
			PlayerPrefs.SetInt ("Level", 1);
		
		} 
		print (PlayerPrefs.GetInt ("Level"));

		// Hides lock1 through lockN, where N is the saved level. For example, a saved 3 hides
		// lock1 to lock3.
		for (int i=1; i<=PlayerPrefs.GetInt ("Level"); i++) {
						GameObject.Find ("lock" + i).SetActive (false);
				}
		
		for (int i = 1; i<=8; i++) {
			if(i<=4)
            	iTween.MoveTo(GameObject.Find("level"+i),iTween.Hash("x",x[i-1],"y",y[0],"speed",6f,"islocal",true,"delay",delay,"easetype",iTween.EaseType.linear)); 
            else if(i>4)
                iTween.MoveTo(GameObject.Find("level"+i),iTween.Hash("x",x[i-1],"y",y[1],"speed",6f,"islocal",true,"delay",delay,"easetype",iTween.EaseType.linear));    
            // Staggers the start of each button by 0.2 s, so level1 starts at 0.2 s and level8 at
            // 1.6 s.
            delay+=0.2f;

		
		}
	}

	void Update(){
            // load exists only after level() sets loading. The bar width follows load.progress,
            // from 0 to 1.
            if(loading==true)
			if( !load.isDone )
				GameObject.Find("barInner").GetComponent<tk2dClippedSprite>().ClipRect = new Rect( 0, 0, load.progress , 1 );
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel(0);
			// Once set, level() ignores further presses.
			btnPress = true;
		}
	}

	
	void level(int num){
		if(!btnPress){
			// Only unlocked levels load. The chosen number is saved under the levelCondiotions
			// key.
			if(num <= PlayerPrefs.GetInt ("Level")){
				PlayerPrefs.SetInt("levelCondiotions",num);
				loadingMenu.SetActive(true);
                TsAdsManager.ShowAdmobInterstitial();
				for (int i = 1; i<9; i++) {
					GameObject.Find("level"+i).transform.localScale = Vector3.zero;
				}
				loading = true;

				load = Application.LoadLevelAsync("3gamePlay");
			}
		}
	}
}
