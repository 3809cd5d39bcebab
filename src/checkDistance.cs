/*
 * Shows a progress bar while the player stays within one unit of this object and grows its clipped
 * fill each frame. The fill reaches full width only while the two headings are within 4 degrees of
 * each other. At full width the bar stops, and the parking point's collision detector gets the
 * track's collider.
 */
using UnityEngine;

public class checkDistance : MonoBehaviour {

	public GameObject bar;
	public GameObject filling;
	public GameObject player;
	public float speed = 0.5f;
	private float increse;
	private float increse2;
	
	private float xDist;
	private float distance;
	[HideInInspector]
	public bool stopBar;

	private float y_euler;

	private bool once;
	private trackGameObjects tObj;

	void Start(){

		tObj = GameObject.Find("Track").GetComponent<trackGameObjects>();
		once = false;
		stopBar = false;
	}

	void Update(){
		
		if(!stopBar){
			distance = Vector3.Distance(player.transform.position, gameObject.transform.position);

			// The heading difference, wrapped into -180 to 180 degrees.
			y_euler = (player.transform.eulerAngles.y - gameObject.transform.eulerAngles.y + 540) % 360 - 180;
			// Example: player heading 10 and this object 350 give (10 - 350 + 540) % 360 - 180 =
			// 20.
			if((distance >= -1 && distance <= 1)){
			
				bar.SetActive(true);
				GameManager.Instance.showbar = true;
				
				if(increse < 0.5f){
					
					filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, increse += Time.deltaTime * speed, 1);
				
				}
					if(y_euler >= -4 && y_euler <= 4){
						bar.SetActive(true);
						
						// Width here is increse/2, so a full bar needs increse of at least 2. With
						// speed 0.5, that takes three aligned seconds after increse passes 0.5.
						// Unaligned frames stop at about 0.5 width.
						filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, (increse += Time.deltaTime * speed)/2, 1);
					}
				if(bar.activeSelf){
					
					if(filling.GetComponent<tk2dClippedSprite>().ClipRect.width >= 1){
						stopBar = true;
						GameManager.Instance.showbar = false;
						
						GameObject.Find("PakingPoint").GetComponent<collisionDetector>().OnTriggerEnter(tObj.col);
					}
					
				}
			}else{
			
				bar.SetActive(false);
				// Leaving range resets progress, so the fill starts again from empty.
				increse = 0;
				increse2 = 0;
			}
		}
	}
}
