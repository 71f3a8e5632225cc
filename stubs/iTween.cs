// A small working replacement for iTween (the tweening library): only the members that src/ calls.
// One iTween component on the target for each tween; it moves, scales or turns the target over "time"
// seconds and then sends "onComplete" to "oncompletetarget".
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBounce, easeInOutBounce, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float time, elapsed;
	bool isLocal, linear, paused;
	LoopType loopType;

	// names in any case
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	// ends the object's tweens where they stand
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Engine.Kill(tween);
	}

	public static void Pause(GameObject target) { SetPaused(target, true); }
	public static void Resume(GameObject target) { SetPaused(target, false); }

	static void SetPaused(GameObject target, bool paused)
	{
		foreach (iTween tween in target.components.OfType<iTween>()) tween.paused = paused;
	}

	// a new tween replaces the target's running one of the same kind; the same tween asked again is dropped
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
		{
			if (old.args.Count == args.Count && old.args.Keys.Cast<object>().All(key => Equals(old.args[key], args[key]))) return;
			Engine.Kill(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.isLocal = args["islocal"] is bool local && local;
		tween.from = tween.Current();
		tween.to = new Vector3(tween.Axis("x", tween.from.x), tween.Axis("y", tween.from.y), tween.Axis("z", tween.from.z));
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.linear = string.Equals(Convert.ToString(args["easetype"]), "linear", StringComparison.OrdinalIgnoreCase);
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true) : LoopType.none;
	}

	float Axis(string name, float current) { return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : current; }

	Vector3 Current()
	{
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return transform.rotation.eulerAngles;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Apply(Vector3 value)
	{
		if (kind == "scale") transform.localScale = value;
		else if (kind == "rotate") transform.rotation = Quaternion.Euler(value);
		else if (isLocal) transform.localPosition = value;
		else transform.position = value;
	}

	// linear is exact; every other ease is one simple curve, and all end on the target
	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		Apply(from + (to - from) * (linear ? t : t * t * (3f - 2f * t)));
		if (t < 1f) return;
		if (loopType == LoopType.none)
		{
			Engine.Kill(this);
			string onComplete = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(onComplete)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(onComplete);
			return;
		}
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
		}
	}
}
