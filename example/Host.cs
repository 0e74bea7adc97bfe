// The host's part of the engine: registers the scenes, loads the first one and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Engine.Load (args.Length > 0 ? args [0] : "MenuSpider");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Run (string line)
	{
		// Words are split at spaces; a name with spaces is written in double quotes.
		string[] words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "":
				break;
			case "scene":
				Engine.Load (words [1]);
				break;
			case "click":
				Click (words [1], words [2], words.Length > 3 ? words [3] : null);
				break;
			case "mouse":
				Engine.SetMouse (Number (words [1]), Number (words [2]), words [3] == "move" ? Input.GetMouseButton (0) : words [3] == "down");
				break;
			case "wait":
				Wait (Number (words [1]));
				break;
			case "show":
				foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject> ().Where (g => g.transform.parent == null))
					Show (root.transform, "");
				break;
			default:
				Console.WriteLine ("no command " + words [0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>A button press: calls the method on the active object, with the argument converted to its parameter's type.</summary>
	public static void Click (string objectName, string methodName, string argument = null)
	{
		GameObject target = GameObject.Find (objectName);
		if (target == null) {
			Console.WriteLine ("no active object " + objectName);
			return;
		}
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, method.GetParameters ().Select (p => argument == null ? p.DefaultValue : Convert.ChangeType (argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
				return;
			}
		}
		Console.WriteLine ("no method " + methodName + " on " + objectName);
	}

	/// <summary>Runs frames of 0.02 s for the given time.</summary>
	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++)
			Engine.Frame (0.02f);
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		Text label = t.GetComponent<Text> ();
		Console.WriteLine (indent + t.name + (label ? ": " + label.text.Replace ("\n", " ") : ""));
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}
}
