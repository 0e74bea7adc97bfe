/*
 * Pans and dollies the attached camera from held direction flags. Each held frame adds 2 to a
 * per-axis counter, so movement speeds up the longer a direction is held. Releasing the mouse
 * clears most flags, and nothing moves while RTController has a selected object.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
	private GUITexture maincircle;
	private GUITexture camerabutton;
	private GUITexture leftbutton;
	private GUITexture rightbutton;
	private GUITexture upbutton;
	private GUITexture downbutton;
	int x, y, z;
	bool LeftPressed;
	bool RightPressed;
	bool UpPressed;
	bool DownPressed;
	bool ZoominPressed;
	bool ZoomoutPressed;
	bool zoomend;
	bool nottouch;
	public GameObject CamCtrs;

	public static MainCamera mee;

	void Start ()
	{
		x = 1;
		y = 1;
		z = 1;

		mee = this;



	}

	void Update ()
	{

		if(RTController.selectedObject)
		{
			return;
		}
	
		if(Input.GetMouseButton(0)){
			nottouch=false;
		}else{
			nottouch=true;
		}

		// Hysteresis: zoomend turns on once z passes 99 and turns off only after z drops below 2.
		if(nottouch){
			if(z>99){
				zoomend=true;
			}
			if(z<2){
				zoomend=false;
			}

			UpPressed=false;
			DownPressed=false;
			LeftPressed=false;
			RightPressed=false;
			ZoominPressed=false;
		}

		// Main-axis speed is counter times deltaTime over 10, while the other axes drift at over
		// 1000; with x 21 and deltaTime 0.02 the step is 0.042 units.
		if (RightPressed) {
						x += 2;
						transform.Translate (x * Time.deltaTime / 10, y * Time.deltaTime / 1000, z * Time.deltaTime / 1000);
				}
		if (LeftPressed) {
			// Counters start at 1 and change by 2, so stepping down from 1 gives -1 and blocks
			// further movement that way.
			if(x>0)
			{
						x -= 2;
						transform.Translate (-x * Time.deltaTime / 10, y * Time.deltaTime / 1000, z * Time.deltaTime / 1000);
				}
		}

		if (UpPressed) {
						y += 2;
						transform.Translate (x * Time.deltaTime / 1000, y * Time.deltaTime / 10, z * Time.deltaTime / 1000);
				}
		if (DownPressed) {
			if(y>0)
			{

						y -= 2;
						transform.Translate (x * Time.deltaTime / 1000, -y * Time.deltaTime / 10, z * Time.deltaTime / 1000);
				}
		}

		if (ZoominPressed)
		{ if (z <100) 
					{
							z += 2;
							transform.Translate (x * Time.deltaTime / 1000, y * Time.deltaTime / 1000, z * Time.deltaTime / 10);
					      }
		}

		if (ZoomoutPressed)
		{
			print (z+"red");
			if (z > 0)
			{
						z -= 2;
						transform.Translate (x * Time.deltaTime / 1000, y * Time.deltaTime / 1000, -z * Time.deltaTime / 10);
			}
				}
	}
}
