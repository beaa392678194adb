using UnityEngine;

public class VisibleInvisibleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnBecameVisible() {

		// The box collider goes off the first time any camera renders this object.
		gameObject.GetComponent<BoxCollider> ().enabled = false;

	}
}
