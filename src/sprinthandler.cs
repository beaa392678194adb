/*
 * Button handlers that set the player's sprint animator bools; StartSprint also drains stamina by
 * 0.02*deltaTime on each call.
 */
using UnityEngine;

public class sprinthandler : MonoBehaviour {

	public void StartSprint()
	{
		
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("SprintAnim",true);
		GameObject.FindGameObjectWithTag("HealthHandler").GetComponent<HealthStaminaHandler>().StaminaBar.fillAmount -= 0.02f * Time.deltaTime;

	}

	public void StopSprint()
	{
		// SprintEnd is set true here, and nothing in this class ever sets it back to false.
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("SprintEnd",true);
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("SprintAnim",false);
	}
	
}
