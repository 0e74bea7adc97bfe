using UnityEngine;

public class RBike : MonoBehaviour
{
	public static RBike obj;
	// The controls prefab; on Awake it is replaced by the bike's own copy in the scene.
	public GameObject UICamera;

	void Awake ()
	{
		obj = this;
		UICamera = Instantiate (UICamera) as GameObject;
	}
}
