/*
 * Spins CamPoint around its vertical axis while the player drags after pressing on the object
 * named BIKE OBJECT, then lets the spin coast to a stop after release.
 */
using UnityEngine;

public class ObjectOrbitRotator : MonoBehaviour
{
	public GameObject CamPoint;
	public Camera Cam;
	private RaycastHit hit;
	private Ray Newray;

	private bool isDown;
	private float offsetx, offsety, xdiff, ydiff, initx, inity;

	private bool canRotate;

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Newray=Cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(Newray, out hit, 100) && hit.transform.name=="BIKE OBJECT")
			{
				canRotate=true;
			}
			else
			{
				canRotate=false;
			}
		}

		if (!canRotate)
			return;

		if (Input.GetMouseButtonDown (0)) {
			isDown = true;
			initx = Input.mousePosition.x;
			inity = Input.mousePosition.y;
		}

		if (Input.GetMouseButtonUp (0)) {
			isDown = false;
		}
		if (isDown) {
			xdiff = Input.mousePosition.x - initx;
			initx = Input.mousePosition.x;
			// The horizontal pixel delta times 0.04 becomes degrees, so a 50-pixel move in one
			// frame turns 2 degrees.
			offsetx = xdiff * 0.04f;

			ydiff = Input.mousePosition.y - inity;
			inity = Input.mousePosition.y;
			offsety = ydiff * 0.04f;
		} else {
			// After release the spin decays by 3% per frame, halving in about 23 frames.
			offsetx = offsetx * 0.97f;
			offsety = offsety * 0.97f;
		}

		CamPoint.transform.Rotate (0, -offsetx, 0);
	}
}
