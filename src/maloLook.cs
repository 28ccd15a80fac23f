/*
 * Turns this object every frame to face caracter_cont until removeMe strips the component.
 */
using UnityEngine;

[System.Serializable]
public class maloLook : MonoBehaviour { 
	public Transform target;
	public float damping = 1.0f;
	public bool smooth = true;

	public virtual void  Update (){
		transform.LookAt(target);
	}

	public virtual void  Start (){
		target = GameObject.Find("caracter_cont").transform;
	}
	
	public virtual void  removeMe (){
		// Removes only this component, which stops the turning and leaves the object in place.
		Destroy(gameObject.GetComponent<maloLook>());
	}

}
