/*
 * Stops the spline-driven car above this trigger while a player or traffic car overlaps the
 * trigger, and sets its speed to 5 when that object leaves.
 */
using UnityEngine;

public class CarStopHandler : MonoBehaviour {

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player" || other.tag == "Traffic Car")
        {
            // The controller is on the parent, so this trigger is expected to sit under the moving
            // car; speed is forced to 0 on every physics step the overlap lasts.
            gameObject.transform.parent.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 0;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" ||other.tag == "Traffic Car")
        {
            gameObject.transform.parent.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 5;
        }
    }
}
