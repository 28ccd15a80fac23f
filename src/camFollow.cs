using UnityEngine;

[System.Serializable]
public class camFollow : MonoBehaviour {
	
	public Transform target;
	public Vector3 offset;
	
	// Starts when first enabled, so the offset is the one the camera has then.
	public virtual void  Start (){
		target = GameObject.Find("caracter_cont").transform;
		offset = transform.position - target.position;
	}
	
	public virtual void  Update (){
		transform.position = target.position + offset;
	}
	
	public virtual void  removeMe (){
		Destroy(gameObject.GetComponent<camFollow>());
	}
}
