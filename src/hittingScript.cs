/*
 * Shows Kick while an Enemy enters this trigger, and hides it as soon as any Enemy leaves.
 */
using UnityEngine;

public class hittingScript : MonoBehaviour {	

	public GameObject Kick;
	void OnTriggerEnter (Collider other){
		
		if (other.gameObject.CompareTag ("Enemy")) {
			this.Kick.SetActive (true);
		}
	}
	
	void OnTriggerExit (Collider other){
		
		if (other.gameObject.CompareTag ("Enemy")) {
			this.Kick.SetActive (false);
		}
	}
}
