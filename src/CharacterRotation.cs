using UnityEngine;

public class CharacterRotation : MonoBehaviour {


	
	// Update is called once per frame
	void Update () {
        // Adds 3 degrees per frame, so spin speed follows frame rate: 180 degrees per second at 60
        // fps.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 3, transform.eulerAngles.z);	
	}
}
