/*
 * Hides its own GameObject three seconds after Start.
 */
using UnityEngine;

public class NoAdHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("Disable", 3f);
	    
	}
	void Disable()
    {
        gameObject.SetActive(false);
    }
    
}
