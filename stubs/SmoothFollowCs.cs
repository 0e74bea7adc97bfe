// Stand-in for the camera follow script: keeps the camera at a fixed distance from the live bike.
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public Vector3 distance = new Vector3 (0, 3, -12);

	void LateUpdate ()
	{
		if (RBike.obj)
			transform.position = RBike.obj.transform.position + distance;
	}
}
