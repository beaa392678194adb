using UnityEngine;

/// <summary>
/// Carries no behaviour, because both Unity callbacks are empty.
/// </summary>
public class particleResizingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
