// Stand-in for the iTween tweening library, written from the game's calls. Each call puts
// an iTween component on the object; it eases the scale, position or rotation frame by frame
// (scaled time, or unscaled with "ignoretimescale"), waits "delay" first, ends exactly on the
// target, then sends "oncomplete" to "oncompletetarget" (or its own object) and removes itself.
// Destroying the component stops the tween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring,
		easeInBack
	}

	public enum LoopType
	{
		none
	}

	enum Kind
	{
		Scale,
		Move,
		Rotate
	}

	Kind kind;
	Hashtable args;
	float createdAt, time, delay;
	bool begun, local, ignoreTimeScale, targetSet;
	EaseType ease;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	// Sets the given scale at once and returns to the object's own.
	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		iTween tween = Add (target, Kind.Scale, args);
		tween.to = target.transform.localScale;
		tween.targetSet = true;
		target.transform.localScale = (Vector3)args ["scale"];
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Add (target, Kind.Scale, args);
	}

	// "position" moves to a point; "x" alone moves along x only.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Add (target, Kind.Move, args);
	}

	// Turns by "x", "y" and "z" whole turns.
	public static void RotateBy (GameObject target, Hashtable args)
	{
		Add (target, Kind.Rotate, args);
	}

	static iTween Add (GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number (args, "time", 1f);
		tween.delay = Number (args, "delay", 0f);
		tween.local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween.ignoreTimeScale = args.ContainsKey ("ignoretimescale") && (bool)args ["ignoretimescale"];
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.spring;
		tween.createdAt = tween.Now ();
		return tween;
	}

	static float Number (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	float Now ()
	{
		return ignoreTimeScale ? Time.unscaledTime : Time.time;
	}

	void Update ()
	{
		float elapsed = Now () - createdAt - delay;
		if (elapsed < 0f) return;
		if (!begun) Begin ();
		float t = time > 0f ? Math.Min (elapsed / time, 1f) : 1f;
		Apply (t >= 1f ? to : from + (to - from) * Ease (ease, t));
		if (t < 1f) return;
		Destroy (this);
		if (args.ContainsKey ("oncomplete")) {
			GameObject receiver = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			receiver.SendMessage ((string)args ["oncomplete"]);
		}
	}

	// The start values are taken when the tween begins, after its delay.
	void Begin ()
	{
		begun = true;
		if (kind == Kind.Scale) {
			from = transform.localScale;
			if (!targetSet) to = (Vector3)args ["scale"];
		} else if (kind == Kind.Move) {
			from = local ? transform.localPosition : transform.position;
			to = args.ContainsKey ("position") ? (Vector3)args ["position"] : new Vector3 (Number (args, "x", from.x), from.y, from.z);
		} else {
			from = transform.localRotation.eulerAngles;
			to = from + new Vector3 (Number (args, "x", 0f), Number (args, "y", 0f), Number (args, "z", 0f)) * 360f;
		}
	}

	void Apply (Vector3 value)
	{
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Rotate) transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	// spring overshoots the target and settles on it; easeInBack pulls back first, then goes.
	static float Ease (EaseType ease, float t)
	{
		return ease == EaseType.spring ? 1f - (float)(Math.Cos (t * Math.PI * 4.5) * Math.Exp (-6.0 * t)) : t * t * (2.70158f * t - 1.70158f);
	}
}
