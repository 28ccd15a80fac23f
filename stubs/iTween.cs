// Stand-in for the iTween tween plug-in, written from the calls in src/. A tween is a component
// on the object it changes, stepped by the host's frame loop: it takes the axes that its hash
// names from where the object is to the target over "time" seconds, and ends exactly there.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInBounce, easeOutQuad }

	public string kind;
	public Vector3 from, to;
	public float time, elapsed;
	public EaseType easetype;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotate", true); }

	/// <summary>Ends the object's tweens where they are.</summary>
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
	}

	static void Launch(GameObject target, Hashtable args, string kind, bool add) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = tween.to = tween.Value;
		for (int i = 0; i < 3; i++) {
			object axis = args["rotation"] is Vector3 rotation ? rotation[i] : args["xyz"[i].ToString()];
			if (axis != null) tween.to[i] = System.Convert.ToSingle(axis) + (add ? tween.from[i] : 0);
		}
		tween.time = System.Convert.ToSingle(args["time"] ?? 1);
		tween.easetype = args["easetype"] is EaseType ease ? ease : EaseType.linear;
	}

	Vector3 Value {
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.rotation; }
		set {
			if (kind == "move") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else transform.rotation = value;
		}
	}

	public virtual void Update() {
		elapsed += Engine.step;
		float t = elapsed >= time - 0.0001f ? 1 : elapsed / time;
		float k = easetype == EaseType.easeOutQuad ? t * (2 - t) : easetype == EaseType.easeInBounce ? 1 - BounceOut(1 - t) : t;
		Vector3 now = Value;
		for (int i = 0; i < 3; i++)
			if (to[i] != from[i]) now[i] = t >= 1 ? to[i] : from[i] + (to[i] - from[i]) * k;
		Value = now;
		if (t >= 1) Destroy(this);
	}

	static float BounceOut(float t) {
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
