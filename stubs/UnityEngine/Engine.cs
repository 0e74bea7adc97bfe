// Stand-in for the Unity engine's runtime: scenes, the frame loop with the scripts' lifecycle, Invoke and
// coroutines, and the static services the scripts use (Application, Resources, Time, Input, Screen, Random,
// Debug, PlayerPrefs kept in memory). Engine is the host's side: it registers scenes and resources, makes
// prefabs, loads a scene, runs a frame and sets the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			internal float at;
			internal MonoBehaviour owner;
			internal Action run;
			internal string name;
		}

		class Routine
		{
			internal float at;
			internal MonoBehaviour owner;
			internal IEnumerator steps;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static int loadedLevel = -1;
		static readonly List<string> sceneNames = new List<string> ();
		static readonly List<Action> sceneBuilders = new List<Action> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Object> doomed = new List<Object> ();
		// Nothing wakes before the first scene is loaded, so the host can make its prefabs then.
		static bool loading = true;
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;

		/// <summary>Scenes are numbered in the order they are added, as in the build settings.</summary>
		public static void AddScene (string name, Action build)
		{
			sceneNames.Add (name);
			sceneBuilders.Add (build);
		}

		public static void AddResource (string name, Object resource)
		{
			resources [name] = resource;
		}

		/// <summary>Takes an object and its children out of the scene: never found, updated or woken.</summary>
		public static GameObject Prefab (GameObject root)
		{
			root.inScene = false;
			objects.Remove (root);
			foreach (Transform child in root.transform)
				Prefab (child.gameObject);
			return root;
		}

		/// <summary>Replaces the scene's objects at once; they wake when the whole scene is built.</summary>
		public static void Load (string name)
		{
			Load (Index (name));
		}

		public static void SetMouse (float x, float y, bool held)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.held = held;
		}

		public static void Frame (float seconds)
		{
			if (pendingLevel >= 0) {
				AsyncOperation operation = pendingOperation;
				Load (pendingLevel);
				operation.progress = 1f;
				operation.isDone = true;
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			RaycastHit hit;
			if (Input.GetMouseButtonDown (0) && Camera.main && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, float.PositiveInfinity))
				hit.transform.gameObject.SendMessage ("OnMouseDown");
			List<Routine> due = routines.ToList ();
			foreach (MonoBehaviour b in Live ())
				if (b.live && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			// FixedUpdate runs exactly once per frame here, using the frame's scaled deltaTime,
			// whereas Unity runs it on its own fixed timestep, which can be zero or several times
			// in one frame.
			Each ("FixedUpdate");
			Each ("Update");
			foreach (Timer t in timers.Where (t => t.at <= Time.time).OrderBy (t => t.at).ToList ())
				if (timers.Remove (t) && (t.owner == null || !t.owner.destroyed))
					t.run ();
			foreach (Routine r in due)
				Step (r);
			Each ("LateUpdate");
			// OnGUI is called once per frame here, while Unity calls it once for each GUI event,
			// which is often several times a frame.
			Each ("OnGUI");
			doomed.ToList ().ForEach (Purge);
			doomed.Clear ();
			Input.wasHeld = Input.held;
		}

		internal static int Index (string name)
		{
			int index = sceneNames.IndexOf (name);
			if (index < 0)
				throw new ArgumentException ("no scene named " + name);
			return index;
		}

		internal static AsyncOperation Request (int index)
		{
			pendingLevel = index;
			return pendingOperation = new AsyncOperation ();
		}

		static void Load (int index)
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			timers.Clear ();
			routines.Clear ();
			doomed.Clear ();
			pendingLevel = -1;
			loadedLevel = index;
			loading = true;
			try {
				sceneBuilders [index] ();
			} finally {
				loading = false;
			}
			foreach (GameObject g in objects.Where (g => g.transform.parent == null).ToList ())
				Refresh (g);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.live).ToList ();
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour b in Live ())
				if (b.live && b.started)
					Call (b, message);
		}

		internal static void Register (GameObject g)
		{
			g.inScene = true;
			objects.Add (g);
		}

		internal static GameObject Refresh (GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ())
				Sync (b);
			foreach (Transform child in g.transform)
				Refresh (child.gameObject);
			return g;
		}

		/// <summary>Brings a behaviour's Awake, OnEnable and OnDisable in line with its object's state.</summary>
		internal static void Sync (MonoBehaviour b)
		{
			if (loading || !b.gameObject.inScene)
				return;
			if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
				b.awoken = true;
				Call (b, "Awake");
			}
			bool on = !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			if (on != b.live) {
				b.live = on;
				Call (b, on ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>As in Unity, an object is destroyed at the end of the frame.</summary>
		internal static void Destroy (Object obj)
		{
			doomed.Add (obj);
		}

		static void Purge (Object obj)
		{
			GameObject g = obj as GameObject;
			if (!obj) {
				return;
			} else if (g == null) {
				Component c = (Component)obj;
				Retire (c);
				c.gameObject.components.Remove (c);
			} else {
				Remove (g);
				g.transform.parent = null;
			}
		}

		static void Remove (GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach (Retire);
			foreach (Transform child in g.transform)
				Remove (child.gameObject);
			objects.Remove (g);
			g.inScene = false;
		}

		/// <summary>Marks a component destroyed; a live behaviour gets its OnDisable.</summary>
		static void Retire (Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour)
				Sync ((MonoBehaviour)c);
		}

		/// <summary>A copy of the object, its children and components with their fields as they are;
		/// references inside the copied tree point to the copies.</summary>
		internal static GameObject Clone (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root = CloneTree (original, map);
			root.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component> ().Where (c => !(c is Transform)))
				Remap (c, map);
			return root;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component)c.Copy ();
				if (clone is MonoBehaviour) {
					MonoBehaviour b = (MonoBehaviour)clone;
					b.awoken = b.live = b.started = false;
				}
				copy.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in original.transform)
				CloneTree (child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static void Remap (Object target, Dictionary<Object, Object> map)
		{
			Object mapped;
			for (Type type = target.GetType (); type != typeof (Object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue (target);
					if (value is Object && map.TryGetValue ((Object)value, out mapped)) {
						field.SetValue (target, mapped);
					} else if (value is Array) {
						Array copy = (Array)((Array)value).Clone ();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue (i) is Object && map.TryGetValue ((Object)copy.GetValue (i), out mapped))
								copy.SetValue (mapped, i);
						field.SetValue (target, copy);
					}
				}
		}

		internal static void After (float delay, MonoBehaviour owner, Action run, string name = null)
		{
			timers.Add (new Timer { at = Time.time + delay, owner = owner, run = run, name = name });
		}

		/// <summary>Cancels the owner's pending invokes: all of them, or those of one method.</summary>
		internal static void Cancel (MonoBehaviour owner, string name = null)
		{
			timers.RemoveAll (t => t.owner == owner && (name == null || t.name == name));
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { at = Time.time, owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		/// <summary>Runs a coroutine to its next yield once its wait is over; it stops with its object.</summary>
		static void Step (Routine r)
		{
			if (!routines.Contains (r) || r.at > Time.time)
				return;
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			// In this stub, any yielded value other than WaitForSeconds resumes on the next frame,
			// including a nested coroutine or IEnumerator, which Unity would wait for until it
			// finishes.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0f : wait.seconds);
		}

		/// <summary>Calls a message by name, whatever its visibility; an exception is logged, as in Unity.</summary>
		internal static object Call (MonoBehaviour b, string name, object value = null)
		{
			MethodInfo method = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try {
				return method.Invoke (b, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>The scene is replaced at the start of the next frame.</summary>
		public static void LoadLevel (string name)
		{
			Engine.Request (Engine.Index (name));
		}

		public static void LoadLevel (int index)
		{
			Engine.Request (index);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Engine.Request (Engine.Index (name));
		}
	}

	public class AsyncOperation
	{
		/// <summary>
		/// In this stub, progress stays at 0 until the next Frame loads the requested scene and
		/// then jumps to 1, unlike Unity, which reports intermediate progress while loading.
		/// </summary>
		public float progress;
		public bool isDone;
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			Object found;
			Engine.resources.TryGetValue (path, out found);
			return found;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held, wasHeld;

		public static bool GetMouseButton (int button)
		{
			// Only the left button (0) is modelled, so any other button always reads false here,
			// unlike Unity, which reports every mouse button.
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && held && !wasHeld;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && !held && wasHeld;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 in this stub, while Unity reports the real
		/// window or display size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogException (Exception e)
		{
			Console.WriteLine ("Exception: " + e);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}
}
