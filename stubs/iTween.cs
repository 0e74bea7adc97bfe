// Stand-in for the iTween animation plug-in: only the calls that the scripts make. A tween is a component on
// its target that waits out "delay", then eases from the current value to the given one over "time" seconds
// (0 = at once); keys are read in any case. Like any component, it runs only while its object is active.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInExpo, easeInCubic, easeOutQuad, easeInOutCirc }

	Hashtable args;
	Func<Action<float>> begin;
	Action<float> apply;
	float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Move (target, args, false);
	}

	/// <summary>Puts the target at the given place and brings it back to where it is now.</summary>
	public static void MoveFrom (GameObject target, Hashtable args)
	{
		Move (target, args, true);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Tween (target, args, () => t.localScale, v => t.localScale = v, false);
	}

	/// <summary>Shakes the scale by the given amount and settles back where it was.</summary>
	public static void PunchScale (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch (target, args, () => {
			Vector3 rest = t.localScale, amount = Axes (args, Vector3.zero);
			return e => t.localScale = rest + amount * (float)(Math.Sin (e * Math.PI * 4) * (1 - e));
		});
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Tween (target, args, () => t.eulerAngles, v => t.eulerAngles = v, false);
	}

	public static void AudioTo (GameObject target, Hashtable args)
	{
		AudioSource source = args.Contains ("audiosource") ? (AudioSource)args ["audiosource"] : target.GetComponent<AudioSource> ();
		Launch (target, args, () => {
			float from = source.volume, to = Number (args, "volume", from);
			return e => source.volume = from + (to - from) * e;
		});
	}

	/// <summary>Sends each value to the target's "onupdate" method; the last one is exactly "to".</summary>
	public static void ValueTo (GameObject target, Hashtable args)
	{
		float from = Number (args, "from", 0f), to = Number (args, "to", 1f);
		Launch (target, args, () => e => target.SendMessage ((string)args ["onupdate"], e >= 1f ? to : from + (to - from) * e));
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween> ())
			Destroy (tween);
	}

	static void Move (GameObject target, Hashtable args, bool back)
	{
		Transform t = target.transform;
		if (args.Contains ("islocal") && (bool)args ["islocal"])
			Tween (target, args, () => t.localPosition, v => t.localPosition = v, back);
		else
			Tween (target, args, () => t.position, v => t.position = v, back);
	}

	/// <summary>Eases a vector between its value now and the given axes; back runs it the other way.</summary>
	static void Tween (GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set, bool back)
	{
		Launch (target, args, () => {
			Vector3 now = get (), given = Axes (args, now);
			Vector3 from = back ? given : now, to = back ? now : given;
			return e => set (from + (to - from) * e);
		});
	}

	static void Launch (GameObject target, Hashtable args, Func<Action<float>> begin)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.begin = begin;
		tween.Step (0f);
	}

	static float Number (Hashtable args, string key, float fallback)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	static Vector3 Axes (Hashtable args, Vector3 fallback)
	{
		return new Vector3 (Number (args, "x", fallback.x), Number (args, "y", fallback.y), Number (args, "z", fallback.z));
	}

	void Update ()
	{
		Step (Time.deltaTime);
	}

	void Step (float seconds)
	{
		elapsed += seconds;
		float delay = Number (args, "delay", 0f), time = Number (args, "time", 1f);
		if (elapsed < delay)
			return;
		if (apply == null)
			apply = begin ();
		float p = time <= 0f ? 1f : Math.Min (1f, (elapsed - delay) / time);
		apply (p >= 1f ? 1f : Ease (p));
		if (p >= 1f) {
			enabled = false;
			Destroy (this);
		}
	}

	float Ease (float p)
	{
		switch (args.Contains ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear) {
		case EaseType.spring:
			return 1f - (float)(Math.Cos (p * Math.PI * 2.5) * (1 - p) * (1 - p));
		case EaseType.easeInExpo:
			return (float)Math.Pow (2, 10 * (p - 1));
		case EaseType.easeInCubic:
			return p * p * p;
		case EaseType.easeOutQuad:
			return p * (2 - p);
		case EaseType.easeInOutCirc:
			return p < 0.5f ? (1 - (float)Math.Sqrt (1 - 4 * p * p)) / 2 : (1 + (float)Math.Sqrt (1 - 4 * (1 - p) * (1 - p))) / 2;
		default:
			return p;
		}
	}
}
