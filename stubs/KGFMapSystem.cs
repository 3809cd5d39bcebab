// Stand-in for the minimap system: it remembers the object the map follows and draws nothing.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
	public GameObject target;

	public void SetTarget (GameObject target)
	{
		this.target = target;
	}
}
