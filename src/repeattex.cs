/*
 * Scrolls the renderer's main texture vertically: the offset is Time.time times scrollSpeed, so a
 * speed of 0.2 gives 0.8 after 4 s.
 */
using UnityEngine;

public class repeattex : MonoBehaviour 
{
	public float scrollSpeed;
	public float offset;
	public Renderer rend;
	void Start () 
	{
		rend = GetComponent<Renderer>();
	}
	void Update () 
	{
		offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset("_MainTex", new Vector2 (0.0f, offset));
	}
}
