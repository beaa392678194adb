using UnityEngine;

public class hideHealthText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every enable restarts a five-second timer that deactivates this object.
	/// </summary>
	void OnEnable(){
	
		Invoke ("HideText", 5f);
	}

	void HideText(){
	
		gameObject.SetActive (false);
	
	}
}
