// Stand-in for the bike physics: no riding here, only the crash flag that the level editor reads.
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	public static bool crash;
}
