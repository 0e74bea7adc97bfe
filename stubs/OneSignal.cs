// Stand-in for the push service component and its JSON namespace: it sends nothing.
using UnityEngine;

public class OneSignal : MonoBehaviour
{
}

namespace OneSignalPush.MiniJSON
{
	public static class Json
	{
	}
}
