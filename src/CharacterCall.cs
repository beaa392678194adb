/*
 * Drives an enemy that stays idle until GoTrue is first called, then runs toward the Player on its
 * NavMeshAgent. Within stopping distance it draws a pistol and raycasts at the player, lowering
 * the shared health bar on hits. A second GoTrue call plays its death and raises the star bar.
 * Touching or leaving the player's trigger stops firing and schedules its removal.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

public class CharacterCall : MonoBehaviour {

    NavMeshAgent agent;
    private GameObject player;
    public GameObject Pistol;
    public GameObject HitParticles;
    
    /// <summary>
    /// Time gate for raycast hits; compared against Time.time.
    /// </summary>
    private float nextFire;
    private float FireRate;
    bool hide;
    bool Go, StartFiring;

    // Use this for initialization
    void Start () {

        FireRate = 1;
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("Player");
        Go = false;
    }

    /// <summary>
    /// Schedules destruction 30 seconds later; the hide flag makes this happen once, the first time
    /// the enemy reaches the player.
    /// </summary>
    void HideCharacter()
    {
        Destroy(this.gameObject,30);
    }
    void Update() {
        if (Go) {
            // Each frame the enemy faces the player and re-targets the agent, so it follows a
            // moving player.
            this.transform.LookAt(player.transform);
            GetComponent<Animator>().SetBool("Run", true);
            agent.SetDestination(player.transform.position);
            float distance = Vector3.Distance(player.transform.position, transform.position);
            // Uses the agent's own stopping distance as the firing range, so changing that value
            // in the inspector changes both where it halts and where it shoots.
            if (distance <= agent.stoppingDistance)
            {
              
                Pistol.SetActive(true);
               if(!hide)
                {
                    this.HideCharacter();
                    hide = true;
                }
                if (StartFiring)
                {
                    GetComponent<Animator>().SetBool("GunFire", true);
                    // Child 0 of the pistol is the aim point; turning it toward the player makes
                    // its forward vector the ray direction.
                    Pistol.transform.GetChild(0).transform.LookAt(player.transform);
                    RaycastHit hit;
                    // Casts up to 2500 units; a hit counts only once Time.time has passed
                    // nextFire.
                    if (Physics.Raycast(Pistol.transform.GetChild(0).transform.position, Pistol.transform.GetChild(0).transform.forward, out hit, 2500) && Time.time>nextFire)
                    {
                        // Stores FireRate (1) as an absolute time, so once play time passes one
                        // second the gate is open on every frame.
                        nextFire = FireRate;
                        Debug.DrawRay(Pistol.transform.GetChild(0).transform.position, Pistol.transform.GetChild(0).transform.forward, Color.green, 2000);
                        if (hit.collider.CompareTag("Player"))
                        {
                            // The loss scales with frame time: at 60 fps one frame takes 0.02 ×
                            // 1/60 ≈ 0.00033 off the bar's fill.
                            GameObject.FindGameObjectWithTag("HealthHandler").GetComponent<HealthStaminaHandler>().HealthBar.fillAmount -= 0.02f * Time.deltaTime;
                            print("PlayerHitted");
                        }
                    }
                }
                

            }
            else
            {
                Pistol.SetActive(false);
                GetComponent<Animator>().SetBool("GunFire", false);
                GetComponent<Animator>().Play("Running");
            }
        }
    }

    /// <summary>
    /// Shows pistol child 1 as the flash and plays the shot sound; the coroutine hides the flash
    /// again after half a second.
    /// </summary>
    public void InstantiateMuzleFlash()
    {
        Pistol.transform.GetChild(1).gameObject.SetActive(true);
        GetComponent<AudioSource>().Play();
        StartCoroutine(HideMuzzleFlash());
    }
    IEnumerator HideMuzzleFlash()
    {
        yield return new WaitForSeconds(0.5f);
        Pistol.transform.GetChild(1).gameObject.SetActive(false);
    }
    /// <summary>
    /// The first call starts the chase and firing; every later call counts as a kill, playing
    /// Death, adding 0.04 to the star bar and destroying the enemy after 2 seconds.
    /// </summary>
    public void GoTrue()
    {
        if (!Go)
        {
            Go = true;
            StartFiring = true;
        }
        else
        {
            GetComponent<Animator>().Play("Death");
            GameObject.FindGameObjectWithTag("HealthHandler").GetComponent<HealthStaminaHandler>().Stars.fillAmount += 0.04f;
            
            Destroy(this.gameObject,2);

        }
    }
    /// <summary>
    /// Entering or leaving the player's trigger both stop firing, mute the enemy and schedule its
    /// destruction 5 seconds later.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            StartFiring = false;
            GetComponent<AudioSource>().mute = true;
           
            Destroy(this.gameObject,5);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            StartFiring = false;
            GetComponent<AudioSource>().mute = true;
            
            Destroy(this.gameObject, 5);
        }
    }
}
