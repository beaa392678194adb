using UnityEngine;

public class pawattackhandler : MonoBehaviour {

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag=="Enemy")
		{		
			// Enemies and destroyable cars are shoved along the player's facing with a force of
			// 30000.
			other.gameObject.GetComponent<Rigidbody>().AddForce(GameObject.FindGameObjectWithTag("Player").transform.forward*30000);
		}
	
		// check if car has proper tag
		if(other.gameObject.transform.parent != null && other.gameObject.transform.parent.tag=="Destroyable")
		{		
			other.gameObject.transform.parent.GetComponent<Rigidbody>().AddForce(GameObject.FindGameObjectWithTag("Player").transform.forward*30000);
		}


		// Pedestrians die only during a paw attack, through PadestrianHandler.Death on their
		// parent.
		if(other.gameObject.tag == "Pedestrians" && MoveBehaviour.pawattacking && other.gameObject.transform.parent != null){
			
			other.gameObject.transform.parent.SendMessage("Death");
		
		}

	}




}
