// Stand-in for the host part of the Unity engine: the frame loop that runs the scripts.
// It steps the scene on a fixed time step: rigidbodies move by their velocity, each enabled
// behaviour on an active object gets Start once and then Update every frame, and coroutines
// resume on game time. The player's keys, and the trigger and collision events that a physics
// engine would find, are handed in by whoever plays the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public const float step = 0.02f;
	public static int frames;
	public static List<GameObject> objects = new List<GameObject>();
	public static HashSet<KeyCode> held = new HashSet<KeyCode>();
	public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
	static List<Rutina> rutines = new List<Rutina>();

	class Rutina {
		public MonoBehaviour owner;
		public IEnumerator routine;
		public double wake;
	}

	public static double time { get { return frames * (double)step; } }

	/// <summary>Empties the scene, as loading another one does.</summary>
	public static void Reset() {
		frames = 0;
		objects.Clear();
		rutines.Clear();
		held.Clear();
	}

	/// <summary>One frame, with the keys pressed in it.</summary>
	public static void Frame(params KeyCode[] keys) {
		pressed = new HashSet<KeyCode>(keys);
		frames++;
		foreach (GameObject o in objects.Where(o => o.activeInHierarchy && o.rigidbody != null).ToList()) {
			Vector3 v = o.rigidbody.velocity;
			if (o.rigidbody.constraints == RigidbodyConstraints.FreezePositionY) v.y = 0;
			o.transform.position = o.transform.position + v * step;
		}
		SendAll("Start", false);
		SendAll("Update", true);
		foreach (Rutina r in rutines.ToList())
			if (rutines.Contains(r) && r.wake <= time + 1e-6) Advance(r);
		pressed.Clear();
	}

	public static void Run(double seconds) {
		for (int i = 0; i < System.Math.Round(seconds / step); i++) Frame();
	}

	/// <summary>The two objects' colliders meet as triggers.</summary>
	public static void Trigger(GameObject a, GameObject b) {
		Send(a, "OnTriggerEnter", b.collider);
		Send(b, "OnTriggerEnter", a.collider);
	}

	/// <summary>The two objects collide.</summary>
	public static void Collide(GameObject a, GameObject b) {
		Send(a, "OnCollisionEnter", new Collision { gameObject = b });
		Send(b, "OnCollisionEnter", new Collision { gameObject = a });
	}

	public static void Coroutine(MonoBehaviour owner, IEnumerator routine) {
		Rutina r = new Rutina { owner = owner, routine = routine };
		rutines.Add(r);
		Advance(r);
	}

	/// <summary>Ends the coroutines of destroyed or deactivated objects.</summary>
	public static void StopCoroutines() { rutines.RemoveAll(r => !r.owner.live); }

	static void Advance(Rutina r) {
		if (!r.routine.MoveNext()) { rutines.Remove(r); return; }
		WaitForSeconds w = r.routine.Current as WaitForSeconds;
		r.wake = time + (w != null ? w.seconds : step / 2);
	}

	static void SendAll(string message, bool started) {
		foreach (MonoBehaviour b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			if (b.enabled && b.live && b.started == started) {
				b.started = true;
				Invoke(b, message);
			}
	}

	static void Send(GameObject target, string message, object argument) {
		foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Invoke(b, message, argument);
	}

	/// <summary>Calls the script's method by name; one that returns IEnumerator runs as a coroutine.</summary>
	static void Invoke(MonoBehaviour b, string message, params object[] args) {
		MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == message && !x.IsStatic && x.GetParameters().Length == args.Length);
		if (m == null) return;
		object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		if (result is IEnumerator routine) b.StartCoroutine(routine);
	}
}

}
