// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). Not the engine: a plain runtime whose lifecycle Engine runs; it renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only the bool conversion checks destroyed, because == is not overloaded. A destroyed object
	/// still compares unequal to null, unlike Unity, where it compares equal.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False when null or destroyed, as in Unity.</summary>
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		public static Object Instantiate (Object original)
		{
			// Casts to GameObject, so a component argument throws InvalidCastException. Unity
			// instead clones the component's object and returns the copied component.
			return Engine.Refresh (Engine.Clone ((GameObject)original));
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone ((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return Engine.Refresh (clone);
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (t > 0f)
				Engine.After (t, null, () => Engine.Destroy (obj));
			else
				Engine.Destroy (obj);
		}

		/// <summary>The active objects of the scene, or their components, of type T.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where (g => g.activeInHierarchy)
				.SelectMany (g => g.components.Cast<Object> ().Prepend (g)).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be assigned, unlike Unity, which throws for a tag the project does not
		/// define.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool active = true, inScene;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>The first T on this object or an active child, depth first.</summary>
		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy)
				return default (T);
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
				Engine.Sync (component as MonoBehaviour);
			return component;
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				Engine.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name only, unlike Unity, which also resolves a slash path to a
			// child.
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	/// <summary>Positions and rotations are kept local to the parent; scale does not carry to children.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the local position and rotation, so the world position moves with the new
			// parent. Unity's parent setter keeps the world position instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Transform Find (string name)
		{
			// Searches direct children by exact name only; Unity also resolves slash-separated
			// paths.
			return children.FirstOrDefault (c => c.name == name);
		}

		public void Translate (float x, float y, float z)
		{
			position += rotation * new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}

		/// <summary>Turns the forward axis to the target, keeping the world up.</summary>
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = System.Math.Atan2 (d.x, d.z), pitch = -System.Math.Atan2 (d.y, System.Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * 180 / System.Math.PI), (float)(yaw * 180 / System.Math.PI), 0);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (this is MonoBehaviour)
					Engine.Sync (this as MonoBehaviour);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke (string methodName, float time)
		{
			Engine.After (time, this, () => Engine.Call (this, methodName), methodName);
		}

		public void CancelInvoke ()
		{
			Engine.Cancel (this);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.Cancel (this, methodName);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Run (this, (IEnumerator)Engine.Call (this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
