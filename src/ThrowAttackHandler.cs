/*
 * Projectile launched along the spawn point's forward direction at speed; it is destroyed when it
 * touches an Enemy, otherwise after six seconds.
 */
using UnityEngine;
using System.Collections;

public class ThrowAttackHandler : MonoBehaviour {

	public float speed;
	private GameObject throwTransform;
	// Use this for initialization
	void Start () {
	
		// Needs an object tagged FireballSpawnPoint in the scene; velocity is fixed once from its
		// forward direction at Start.
		throwTransform = GameObject.FindGameObjectWithTag ("FireballSpawnPoint");
		GetComponent<Rigidbody>().velocity = throwTransform.transform.forward * speed;

		StartCoroutine (Destruction ());
	}

	void OnTriggerEnter(Collider other){


		if (other.tag == "Enemy") {
			// The collider is switched off first so that no further triggers fire before Destroy
			// removes the object.
			GetComponent<SphereCollider>().enabled = false;
			Destroy(gameObject);
		}
	}

	IEnumerator Destruction(){
		yield return new WaitForSeconds (6f);
		Destroy (this.gameObject);
	}
}
