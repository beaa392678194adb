/*
 * Swaps the player between a ball form and a robot form when M is pressed or the transform button
 * calls in. Each swap plays a sound, shows particles and starts a coroutine. After 2.6 seconds the
 * coroutine swaps models, cameras, control sets and the minimap target, then hides the particles a
 * second later. The static flag records which form is current and is read by other scripts.
 */
using UnityEngine;
using System.Collections;

public class AnimatorPlayerScript : MonoBehaviour {

    public GameObject robot, ballParent, ball, planeControls, RobotControls;
    /// <summary>
    /// Static, so it is one value shared by every instance and any other script, not per object.
    /// </summary>
    public static bool RobotActive;
    public GameObject fireManager;
    public GameObject transformButton;
    public GameObject robotCam, ballParticles, robotParticles, minimap,ballCam;
    bool once;
    // Use this for initialization
    void Start () {

        RobotActive = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.M))
        {
            TransformFunction();
        }

    }
	/// <summary>
	/// The flag is flipped at once, before the coroutine has swapped anything, so during the 2.6
	/// second wait it already names the form being switched to.
	/// </summary>
	public void TransformFunction()
    {
        GetComponent<AudioSource>().Play();
        if (RobotActive) {

            // The button is hidden for the length of the transition and shown again by the
            // coroutine once the swap is done.
            transformButton.SetActive(false);
            fireManager.SetActive(false); 
            robotParticles.SetActive(true);
            StartCoroutine(HideRobot());
            RobotActive = false;
        }
        else
        {
           
            transformButton.SetActive(false);
            fireManager.SetActive(true);
            // The robot is placed where the ball is before it becomes active, so it appears in the
            // same spot.
            robot.transform.position = ball.transform.position;
            ballParticles.SetActive(true);
            StartCoroutine(HideCar());
            RobotActive = true;
            

        }       
    }
    public GameObject GetRobot()
    {
        return robot;
    }
    IEnumerator HideCar()
    {
        yield return new WaitForSeconds(2.6f);
        // The minimap target and robot camera are set before the ball is hidden, so the map
        // follows the robot from the first active frame.
        minimap.GetComponent<bl_MiniMap>().TargetAssign(robotCam);
        robotCam.SetActive(true);
        robot.SetActive(true);       
        ballParent.SetActive(false);
        RobotControls.SetActive(true);
        planeControls.SetActive(false);
        transformButton.SetActive(true);
        yield return new WaitForSeconds(1f);
        ballParticles.SetActive(false);
    }
    IEnumerator HideRobot()
    {
        yield return new WaitForSeconds(2.6f);
        // Copies the robot's position back to the ball, so the ball reappears where the robot last
        // stood.
        ball.transform.position = robot.transform.position;
        minimap.GetComponent<bl_MiniMap>().TargetAssign(ball);
        robot.SetActive(false);
        robotCam.SetActive(false);
        RobotControls.SetActive(false);
        planeControls.SetActive(true);
        ballParent.SetActive(true);
        transformButton.SetActive(true);
        yield return new WaitForSeconds(1f);
        robotParticles.SetActive(false);
    }
}
