/*
 * Awake puts each instance in static mee, so the last one awoken is reachable from any code.
 */
using UnityEngine;

public class TutorialCheck : MonoBehaviour
{
	public static bool inTutorialMoode;
	public static int HelpCount;
	public static TutorialCheck mee;
	public GameObject helpArrow;
	public Texture[] Arrowdirection;
	public GameObject[] planess;
	public GUITexture MainPopUp;
	public Texture[] allTextures;

	void Awake ()
	{
		mee = this;
	}
}
