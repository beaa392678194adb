/*
 * Stops the parent spline vehicle when Player or traffic enters this trigger. On exit it restarts
 * at speed 5, immediately for Player and after two seconds for traffic.
 */
using UnityEngine;
using System.Collections;
using FluffyUnderware.Curvy.Controllers;

public class TrafficController : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		if (other.tag == "Player" || other.tag == "traffic") {
			// Speed lives on the parent's SplineController, so this script must sit on a child of
			// the moving vehicle.
			gameObject.transform.parent.GetComponent<SplineController>().Speed = 0;		
		}

	}

	void OnTriggerExit(Collider other){
		
		if (other.tag == "Player") {
			transform.parent.GetComponent<SplineController>().Speed = 5;		
		}

		if (other.tag == "traffic") {			
			StartCoroutine (TrafficWait());
		}
	}


	IEnumerator TrafficWait(){
	
		yield return new WaitForSeconds(2.0f);
		gameObject.transform.parent.GetComponent<SplineController>().Speed = 5;

	}
}
