/*
 * When it touches a Pedestrians-tagged object, plays that object's Death animation and destroys it
 * three seconds later.
 */
using UnityEngine;

public class TriggerPedestrians : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	void OnCollisionEnter (Collision other) {

		if(other.gameObject.CompareTag ("Pedestrians")) {
			other.gameObject.GetComponent<Animator> ().Play ("Death");
			Destroy (other.gameObject, 3.0f);
		}
	}
}
