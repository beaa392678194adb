/*
 * Turns the spline controller on this object on or off each frame, depending on whether the object
 * sits in front of the main camera and inside a wide margin around the visible viewport.
 */
using UnityEngine;

public class ActiveInactiveHandler : MonoBehaviour {

    Camera camera;
    // Use this for initialization
    void Start ()
    {
        camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 screenPos = camera.WorldToViewportPoint(transform.position);
        // Viewport x and y run 0 to 1 across the screen, so the range -5 to 2 keeps objects well
        // off to the left or bottom moving, while z > 0 rules out anything behind the camera.
        if (screenPos.z > 0 &&
            screenPos.x > -5f && screenPos.x < 2f &&
            screenPos.y > -5f && screenPos.y < 2f)
        {
            gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
        }
    }
}
