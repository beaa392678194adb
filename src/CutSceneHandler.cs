/*
 * Plays a timed cutscene from Start: the flash appears after 4 seconds, and 6 seconds later motion
 * blur turns on and time runs at half speed. Normal speed returns after a while, blur ends, the
 * camera audio stops and the loading screen is shown. OnFlashEnd knocks every enemy down and halts
 * the flash's spline movement.
 */
using UnityEngine;
using System.Collections;


public class CutSceneHandler : MonoBehaviour {

    public GameObject loading, flash;
    public GameObject[] enemies;
    public GameObject flashEffect, cam;
	// Use this for initialization
	void Start () {
        StartCoroutine(Cutscenewait());	
	}
	
	IEnumerator Cutscenewait()
    {
        yield return new WaitForSeconds(4f);
        flash.SetActive(true);
        yield return new WaitForSeconds(6f);
        cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
        Time.timeScale = 0.5f;
        // WaitForSeconds uses scaled time, so at timeScale 0.5 this 5 second wait lasts about 10
        // real seconds.
        yield return new WaitForSeconds(5f);
        Time.timeScale = 1;
       
        yield return new WaitForSeconds(2f);
        cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        cam.GetComponent<AudioSource>().enabled = false;
        loading.SetActive(true);
    }
    /// <summary>
    /// Public so it can be called when the flash finishes; each listed enemy must carry an Animator
    /// with a Knockdown state.
    /// </summary>
    public void OnFlashEnd()
    {
        for(int i=0;i< enemies.Length;i++)
        {
            enemies[i].gameObject.GetComponent<Animator>().Play("Knockdown");
        }
        flash.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
    }
}
