// Stand-in for the Unity engine's built-in components and assets: Camera, BoxCollider and Physics.Raycast,
// the immediate GUI (GUI.Button, GUIStyle, GUITexture), Texture, Sprite, Renderer, Material, AudioSource and
// AudioClip. Nothing is drawn and no sound is made: a clip that plays prints "[audio] NAME".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public bool orthographic;

		/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		/// <summary>A perspective ray from the camera through a screen point in pixels.</summary>
		public Ray ScreenPointToRay (Vector3 point)
		{
			float tan = (float)Math.Tan (fieldOfView * Math.PI / 360);
			Vector3 direction = new Vector3 ((point.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (point.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray (transform.position, transform.rotation * direction);
		}
	}

	/// <summary>An axis-aligned box at its object's position, as large as its scale.</summary>
	public class BoxCollider : Component
	{
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider> ()) {
				Vector3 centre = box.transform.position, half = box.transform.localScale / 2;
				float enter = 0f, exit = nearest;
				for (int i = 0; i < 3; i++) {
					float lo = (centre [i] - half [i] - ray.origin [i]) / ray.direction [i];
					float hi = (centre [i] + half [i] - ray.origin [i]) / ray.direction [i];
					enter = Math.Max (enter, Math.Min (lo, hi));
					exit = Math.Min (exit, Math.Max (lo, hi));
				}
				if (enter <= exit) {
					nearest = enter;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		/// <summary>True on the frame of a left press inside the rect; GUI y runs from the top.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset ("_MainTex"); }
			set { SetTextureOffset ("_MainTex", value); }
		}

		public Vector2 GetTextureOffset (string name)
		{
			Vector2 offset;
			offsets.TryGetValue (name, out offset);
			return offset;
		}

		public void SetTextureOffset (string name, Vector2 value)
		{
			offsets [name] = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials;

		public Material material { get { return materials [0]; } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = clip;
			PlayClipAtPoint (clip, transform.position);
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (clip)
				Console.WriteLine ("[audio] " + clip.name);
		}
	}
}
