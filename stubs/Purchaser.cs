// Stand-in for the billing service: every purchase answers unpaid, and nothing is granted.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void BuyProductID (int productIndex)
	{
		Debug.Log ("[billing] product " + productIndex + " refused: unpaid");
	}
}
