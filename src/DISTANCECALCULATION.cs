/*
 * Shows this object's first child only while the Player is within the set distance, and hides it
 * otherwise, checking every frame.
 */
using UnityEngine;

public class DISTANCECALCULATION : MonoBehaviour {

    GameObject Player;
    public float distance;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
         // The Player is looked up by tag every frame rather than cached, so a player object
         // replaced at runtime is still found.
         Player = GameObject.FindGameObjectWithTag("Player");

        float distanceto = Vector3.Distance(Player.transform.position, transform.position);
        if (distanceto <= distance)
        {
            
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }   
}
