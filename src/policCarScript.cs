/*
 * Police car that turns its first child toward the player each frame until the player is within 15
 * units. It then opens the door, activates and detaches that child, and schedules hidecar to
 * deactivate the car 30 seconds later. From then on it drives toward the player at 12 units per
 * second whenever the player is farther than 15 units.
 */
using UnityEngine;

public class policCarScript : MonoBehaviour {

	GameObject Player;
	public GameObject door;
	bool once=true;
	bool called;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		called = false;
	}

	// Update is called once per frame
	void Update () {
		

		Player = GameObject.FindGameObjectWithTag ("Player");
		if (!called) transform.GetChild (0).LookAt (Player.transform.position);


		float distance = Vector3.Distance (Player.transform.position, transform.position);

		if (distance <= 15f && called==false) {

			called = true;
			// This runs only once, so health drops by just 0.04*deltaTime, about 0.0007 at 60 fps.
			GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler>().HealthBar.fillAmount -= 0.04f * Time.deltaTime;
			door.transform.Rotate (0, 70, 0);
			transform.GetChild (0).gameObject.SetActive (true);
			transform.GetChild (0).LookAt (Player.transform.position);
			// Detached so the child stays where it is while the car keeps moving.
			transform.GetChild (0).transform.parent = null;

			if (once) {

				Invoke ("hidecar", 30.0f);
				once = false;
			}

		} else if(distance > 15f && called==true) {  	

			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, Player.transform.position, 12 * Time.deltaTime);

		}
	}

	void hidecar() {

		gameObject.SetActive (false);
	}



}
