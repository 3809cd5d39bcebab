// Stand-in for iTween, a tweening library that no registry serves: a small replacement written from
// the scripts' calls. MoveTo, ScaleTo and RotateTo take the keys they pass: x, y, z, time or speed,
// delay, islocal, easetype, looptype, oncomplete and oncompletetarget, whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutElastic, spring }
	public enum LoopType { none, loop, pingPong }

	public string type;
	Hashtable args;
	float delay, time, elapsed;
	bool running, reverse;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [((string)args [i]).ToLower ()] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	/// <summary>
	/// A new tween replaces the one of the same kind running on the object, unless it asks for the
	/// same as that one, which then runs on.
	/// </summary>
	static void Launch (GameObject target, string type, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween> ()) {
			if (old.type != type)
				continue;
			bool same = old.args.Count == args.Count;
			foreach (DictionaryEntry arg in args)
				same = same && Equals (old.args [arg.Key], arg.Value);
			if (same)
				return;
			Destroy (old);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.type = type;
		tween.args = args;
		tween.delay = tween.Number ("delay", 0);
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool local { get { return args.ContainsKey ("islocal") && (bool)args ["islocal"]; } }

	Vector3 Value {
		get {
			if (type == "move")
				return local ? transform.localPosition : transform.position;
			if (type == "scale")
				return transform.localScale;
			return local ? transform.localEulerAngles : transform.eulerAngles;
		}
		set {
			if (type == "move" && local)
				transform.localPosition = value;
			else if (type == "move")
				transform.position = value;
			else if (type == "scale")
				transform.localScale = value;
			else if (local)
				transform.localEulerAngles = value;
			else
				transform.eulerAngles = value;
		}
	}

	/// <summary>
	/// Starts once the delay is over: only the axes given change, and a speed gives the time.
	/// </summary>
	void Begin ()
	{
		from = Value;
		to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		time = args.ContainsKey ("speed") ? Vector3.Distance (from, to) / Number ("speed", 1) : Number ("time", 1);
		running = true;
	}

	void Update ()
	{
		delay -= Time.deltaTime;
		if (delay > 0)
			return;
		if (!running)
			Begin ();
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min (elapsed / time, 1f) : 1f;
		Value = from + (to - from) * Ease (reverse ? 1 - t : t);
		if (t < 1)
			return;
		object loop = args ["looptype"];
		if (loop == null || (LoopType)loop == LoopType.none) {
			Destroy (this);
			if (args.ContainsKey ("oncomplete"))
				((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
		} else {
			elapsed = 0;
			reverse = (LoopType)loop == LoopType.pingPong && !reverse;
		}
	}

	float Ease (float t)
	{
		object ease = args ["easetype"];
		if (t >= 1 || ease == null)
			return t;
		switch ((EaseType)ease) {
		case EaseType.easeOutBack:
			return 1 + (t - 1) * (t - 1) * (2.7f * (t - 1) + 1.7f);
		case EaseType.easeInBack:
			return t * t * (2.7f * t - 1.7f);
		case EaseType.easeOutElastic:
			return 1 - (float)(Math.Pow (2, -10 * t) * Math.Cos (t * 6 * Math.PI));
		case EaseType.spring:
			return 1 - (1 - t) * (1 - t) * (float)Math.Cos (t * 3 * Math.PI);
		default:
			return t;
		}
	}
}
