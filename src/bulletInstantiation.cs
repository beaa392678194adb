/*
 * Shoots from the screen centre: each shot casts a ray through the middle of FireCamera's view,
 * spawns a bullet at spawner aimed at the hit point, and applies effects according to the tag that
 * was hit. There are two triggers, the F key and the FirePressed flag set by FireFunction and
 * StopFire. Both share nextFire, which limits the rate using fireRate indexed by
 * FireManagerScript.currentGun. The button path also drains ExpBar per gun and sets
 * GettingSpawnPoints.DestructionStarted. The once flag, cleared by ResetOnce two seconds after it
 * is set, limits Enemy damage on the F path.
 */
using UnityEngine;

public class bulletInstantiation : MonoBehaviour {

	/// <summary>
	/// Bullet prefabs indexed by FireManagerScript.currentGun; each needs a Rigidbody.
	/// </summary>
	public GameObject[] bullet;
	public GameObject spawner;
	public Texture crosshairImage;
	public GameObject FireCamera;
	/// <summary>
	/// Seconds between shots for each gun, indexed the same way as bullet.
	/// </summary>
	public float[]fireRate;
	/// <summary>
	/// Earliest Time.time at which the next shot may fire.
	/// </summary>
	private float nextFire;
	/// <summary>
	/// Held state: true between FireFunction and StopFire.
	/// </summary>
	bool FirePressed;
	Camera mycamera;

	// Use this for initialization
	void Start () 

	{
		FirePressed = false;
		mycamera = FireCamera.GetComponent<Camera> ();
	
	}
	
	// Update is called once per frame
	public GameObject heli;
	/// <summary>
	/// While true, F-path Enemy hits send no damage.
	/// </summary>
	bool once;
	void Update () 
	{
		
		
		
		
		if (Input.GetKey (KeyCode.F) && Time.time > nextFire) 
		{
			// Example: with fireRate 0.5 at time 10, nextFire becomes 10.5, so holding F fires
			// again only after 10.5.
			nextFire = Time.time + fireRate[FireManagerScript.currentGun];

			
			// Integer halves of the screen: 1920x1080 gives (960, 540), the screen point the ray
			// starts from.
			int x = Screen.width/2;
			int y = Screen.height/2;

			RaycastHit hit;
			Ray ray = mycamera.ScreenPointToRay (new Vector3 (x, y));
			Debug.DrawRay (ray.origin, ray.direction * 1000, new Color (1f, 0.922f, 0.016f, 1f));




			// If the ray hits nothing, neither a bullet nor any effect follows, but nextFire has
			// already moved forward.
			if (Physics.Raycast (ray, out hit)) {				

				print ("Collider" + hit.collider.tag);
				// The bullet is skipped only on Player hits; the tag effects below are checked
				// independently of this block.
				if (hit.collider.gameObject.tag != "Player")
				{
					newBullet=(GameObject)Instantiate(bullet[FireManagerScript.currentGun],spawner.transform.position, spawner.transform.rotation);						
					// Speed is fixed at 400 along the line from spawner to hit point; the damage
					// below is sent directly by SendMessage, not by the bullet.
					newBullet.GetComponent<Rigidbody>().velocity = (hit.point - spawner.transform.position).normalized * 400; //400
					Destroy (newBullet, 3);
				}

				if (hit.collider.gameObject.tag == "Enemy") {
					print ("Enemy is Hitting");



					// F-path Enemy hits deal 20 damage at most once per two seconds; later hits in
					// that window spawn bullets but send nothing.
					if(!once){
						once=true;
						DamagePackage damage;
						damage.Damage = 20;
						// Owner is the newBullet field, which holds the most recently spawned
						// bullet.
						damage.Owner = newBullet;
						// With DontRequireReceiver, targets that have no ApplyDamage ignore the
						// message instead of logging an error.
						hit.collider.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);	
						Invoke("ResetOnce",2f);
					}

				} else if (hit.collider.gameObject.tag == "Pedestrians") {
					
					// The hit object must have a PadestrianHandler component.
					hit.collider.gameObject.GetComponent<PadestrianHandler> ().Death ();		

					// Each kill adds 0.04 to the Stars image fill; fillAmount is clamped to 0..1,
					// so 25 kills fill it.
					GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().Stars.fillAmount += 0.04f;

					Destroy (hit.collider.gameObject, 3.0f);

				} else if (hit.collider.gameObject.CompareTag ("PoliceOfficer") || hit.collider.gameObject.CompareTag("Solider")) {
					
					hit.collider.gameObject.GetComponent<Animator> ().Play ("Death");
					Destroy (hit.collider.gameObject, 3.0f);

					GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().Stars.fillAmount += 0.04f;

				}
			}
		}



		// Button path: same ray and rate limit, but every tag effect here sits inside the
		// non-Player block, so it only runs when a bullet spawns.
		if (FirePressed && Time.time > nextFire) 
		{            			                 
            // Set on every button shot, whether it hits or misses.
            GettingSpawnPoints.DestructionStarted = true;
			nextFire = Time.time + fireRate[FireManagerScript.currentGun];


			//get the middle of the screen as the start position for a ray			
			int x = Screen.width/2;
			int y = Screen.height/2;

			RaycastHit hit;
			Ray ray = mycamera.ScreenPointToRay (new Vector3 (x, y));
			Debug.DrawRay (ray.origin, ray.direction * 1000, new Color (1f, 0.922f, 0.016f, 1f));



			if (Physics.Raycast (ray, out hit)) {				

				print ("Collider" + hit.collider.tag);
				if (hit.collider.gameObject.tag != "Player")
				{
					GameObject newBullet=(GameObject)Instantiate(bullet[FireManagerScript.currentGun],spawner.transform.position, spawner.transform.rotation);
					// Unlike the F path, the bullet is also turned to face the hit point.
					newBullet.transform.LookAt(hit.point);
					newBullet.GetComponent<Rigidbody>().velocity = (hit.point - spawner.transform.position).normalized * 400; //400
					Destroy (newBullet, 3);

					// There is no once check here: every button Enemy hit deals 20 damage with
					// this object as Owner and adds 0.04 Stars. Setting once only blocks F-path
					// damage for two seconds.
					if (hit.collider.gameObject.tag == "Enemy") {
						once=true;
						Invoke("ResetOnce",2f);
						DamagePackage damage;
						damage.Damage = 20;
						damage.Owner = this.gameObject;
						hit.collider.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);	
						GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().Stars.fillAmount += 0.04f;

					}


					// SplitCar is sent with default options, which log an error if the target has
					// no receiver.
					if(hit.collider.gameObject.tag == "Destroyable")
					{					
						once=true;
						Invoke("ResetOnce",2f);
						hit.collider.gameObject.SendMessage ("SplitCar");
					}

					else if (hit.collider.gameObject.tag == "Pedestrians") {
						
						hit.collider.gameObject.GetComponent<PadestrianHandler> ().Death ();		

						GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().Stars.fillAmount += 0.04f;

						Destroy (hit.collider.gameObject, 3.0f);

					} else if (hit.collider.gameObject.CompareTag ("PoliceOfficer") || hit.collider.gameObject.CompareTag("Solider")) {
						
						hit.collider.gameObject.GetComponent<Animator> ().Play ("Death");
						Destroy (hit.collider.gameObject, 3.0f);

						GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().Stars.fillAmount += 0.04f;

					}
				}
			}

			// ExpBar drain per shot by gun, scaled by the current frame's deltaTime. At 60 fps gun
			// 1 loses 5/60 ≈ 0.083 and gun 2 about 0.0017; gun 0 and any other index drain
			// nothing.
			switch(FireManagerScript.currentGun)
			{
			case 1:
				GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().ExpBar.fillAmount -=  5 * Time.deltaTime;
				break;

			case 2:              			
                GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().ExpBar.fillAmount -= 0.1f * Time.deltaTime;
				break;

			case 3:              			
                GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().ExpBar.fillAmount -= 0.2f * Time.deltaTime;
				break;

			case 4:

				GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().ExpBar.fillAmount -= 2.5f * Time.deltaTime;
				break;

			case 5:              			
                GameObject.FindGameObjectWithTag ("HealthHandler").GetComponent<HealthStaminaHandler> ().ExpBar.fillAmount -= 0.3f * Time.deltaTime;

				break;
			}


		}
	}

	/// <summary>
	/// Scheduled by Invoke two seconds after once is set, re-enabling F-path Enemy damage.
	/// </summary>
	void ResetOnce(){

		once=false;
	

	}



	/// <summary>
	/// Draws crosshairImage centred on screen, but only while heli is inactive. Integer maths: a
	/// 64x64 texture on a 1920x1080 screen starts at (928, 508).
	/// </summary>
	void OnGUI() {

		if (!heli.activeSelf) {
			float xMin = Screen.width / 2 - crosshairImage.width / 2;
			float yMin = Screen.height / 2 - crosshairImage.height / 2;
			GUI.DrawTexture (new Rect (xMin, yMin, crosshairImage.width, crosshairImage.height), crosshairImage);
		}
	}

	/// <summary>
	/// Last bullet spawned on the F path, read as the Owner of F-path damage.
	/// </summary>
	private GameObject newBullet;
	/// <summary>
	/// Starts held fire; Update then shoots whenever nextFire allows, until StopFire clears the
	/// flag.
	/// </summary>
	public void FireFunction()
	{
		FirePressed = true;

	}

	public void StopFire()
	{
		FirePressed = false;
	}


}
