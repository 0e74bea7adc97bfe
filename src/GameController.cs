/*
 * Keeps one static savepoint position shared by all code.
 */
using UnityEngine;

public class GameController
{
	public static Vector3 savepoint;
}
