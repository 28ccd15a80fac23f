// Stand-in for SmoothLookAt, the engine's standard-asset camera script: while enabled it turns
// its object to face the target each frame.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform target;

	public virtual void Update() {
		if (target != null) transform.LookAt(target);
	}
}
