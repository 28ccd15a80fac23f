// Stand-in for the Unity engine (namespace UnityEngine), written from the calls that src/ makes.
// Not the engine: no physics engine and no renderer. Objects, components and transforms hold
// their state, a rigidbody moves by its velocity, an animation is the name of the clip it plays;
// Engine.cs is the host's frame loop that runs the scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	string nom;
	public virtual string name { get { return nom; } set { nom = value; } }

	/// <summary>Removes one component, or an object with its children.</summary>
	public static void Destroy(Object obj) {
		// In this stub removal happens at once; Unity defers Destroy until after the current
		// frame's updates.
		if (obj is Component c) c.gameObject.components.Remove(c);
		if (obj is GameObject go) {
			foreach (Transform child in go.transform) Destroy(child.gameObject);
			go.destroyed = true;
			go.transform.parent = null;
			Engine.objects.Remove(go);
		}
		Engine.StopCoroutines();
	}
}

public class GameObject : Object {
	public List<Component> components = new List<Component>();
	public Transform transform;
	public bool activeSelf = true;
	public bool destroyed;

	public GameObject(string name) {
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy {
		get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public static GameObject Find(string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public void SetActive(bool value) {
		activeSelf = value;
		Engine.StopCoroutines();
	}

	public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

	public Component AddComponent(System.Type type) {
		// As in the engine, an object holds one rigidbody at most.
		if (type == typeof(Rigidbody) && rigidbody != null) return null;
		Component c = (Component)System.Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
}

public class Component : Object {
	public GameObject gameObject;
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Transform transform { get { return gameObject.transform; } }
	/// <summary>The old setter that shows or hides the component's object.</summary>
	public bool active { set { gameObject.SetActive(value); } }
	public bool live { get { return gameObject.activeInHierarchy && gameObject.components.Contains(this); } }

	public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

	public Animation animation { get { return gameObject.animation; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public Collider collider { get { return gameObject.collider; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
}

public class Behaviour : Component {
	public bool enabled = true;
	public bool started;
}

public class MonoBehaviour : Behaviour {
	public void StartCoroutine(IEnumerator routine) { Engine.Coroutine(this, routine); }
	public static void print(object message) { Debug.Log(message); }
}

public class Transform : Component, IEnumerable {
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	/// <summary>Euler angles in degrees.</summary>
	public Vector3 rotation;
	public List<Transform> children = new List<Transform>();
	Transform pare;

	public Transform parent {
		get { return pare; }
		set {
			if (pare != null) pare.children.Remove(this);
			pare = value;
			if (value != null) value.children.Add(this);
		}
	}

	/// <summary>World position: the parent's position plus the local one.</summary>
	public Vector3 position {
		// Unity also applies the parent's rotation and scale. This stub only adds positions.
		get { return pare == null ? localPosition : pare.position + localPosition; }
		set { localPosition = pare == null ? value : value - pare.position; }
	}

	/// <summary>
	/// Only direct children are searched by exact name. Unity's lookup also accepts a
	/// slash-separated path.
	/// </summary>
	public Transform FindChild(string name) { return children.FirstOrDefault(t => t.name == name); }

	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

	public void LookAt(Transform target) {
		Vector3 d = target.position - position;
		double toDeg = 180 / System.Math.PI;
		rotation = new Vector3((float)(-System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * toDeg),
			(float)(System.Math.Atan2(d.x, d.z) * toDeg), 0);
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public float this[int i] {
		get { return i == 0 ? x : i == 1 ? y : z; }
		set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public enum RigidbodyConstraints { None, FreezePositionY }

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	public RigidbodyConstraints constraints;

	/// <summary>A force over one step of the frame loop changes the velocity by force / mass.</summary>
	public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * (Engine.step / mass); }
}

public class Collider : Component {
	public bool isTrigger;
	public bool enabled = true;
}

public class Collision {
	public GameObject gameObject;
}

public class Renderer : Component {
	public bool enabled = true;
}

public class ParticleEmitter : Component {
	public bool emit;
}

public class Animation : Component {
	public string playing;
	public List<string> queued = new List<string>();

	/// <summary>Plays the clip now and drops what was queued.</summary>
	public void CrossFade(string clip) {
		playing = clip;
		queued.Clear();
	}

	/// <summary>Queues the clip after what plays, or plays it when nothing does.</summary>
	public void CrossFadeQueued(string clip) {
		if (playing == null) playing = clip;
		else queued.Add(clip);
	}
}

public class AudioSource : Component {
	public bool isPlaying;
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public enum KeyCode { Space, LeftArrow, RightArrow }

public static class Input {
	public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
	public static bool GetKeyDown(string name) {
		return Engine.pressed.Contains((KeyCode)System.Enum.Parse(typeof(KeyCode), name, true));
	}
}

public static class Debug {
	public static void Log(object message) { System.Console.WriteLine(message); }
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

}
