using UnityEngine;

/// <summary>
/// On each child of a "malo" (its zones and its "Badplayer"): hands the triggers and collisions
/// that the child meets to the malo's malos_scr, with the child's name.
/// </summary>
[System.Serializable]
public class zonaMalo_scr : MonoBehaviour {
	
	public virtual void OnTriggerEnter (Collider other){
		malos_scr malo = transform.parent.GetComponent<malos_scr>();
		malo.StartCoroutine(malo.TriggerReciver(other, gameObject.name));
	}
	
	public virtual void OnCollisionEnter (Collision collision){
		malos_scr malo = transform.parent.GetComponent<malos_scr>();
		malo.StartCoroutine(malo.collisionReciver(collision, gameObject.name));
	}
}
