// Stand-in for 2D Toolkit's clipped sprite: it holds the clip rectangle it is given and draws nothing.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect;
}
