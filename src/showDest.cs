using UnityEngine;

/// <summary>
/// ShowDest grows "destPoint" to full scale over one second after a 0.5 s delay. On completion,
/// iTween calls hidetags on this object, which shrinks it back to zero after a further four
/// seconds.
/// </summary>
public class showDest : MonoBehaviour 
{
	void Start () 
	{
	}
	void Update () 
	{
	}
	public void ShowDest()
	{
		iTween.ScaleTo (GameObject.Find ("destPoint"),iTween.Hash("x",1f,"y",1f,"z",1f,
		                                                             "time",1f,"delay",0.5f,"easetype",iTween.EaseType.linear, "oncomplete", "hidetags", "oncompletetarget", gameObject));
	}

	void hidetags()
	{
		
		iTween.ScaleTo (GameObject.Find ("destPoint"),iTween.Hash("x",0f,"y",0f,"z",0f,
		                                                             "time",1f,"delay", 4f,"easetype",iTween.EaseType.linear));
	}
}
