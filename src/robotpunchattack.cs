using UnityEngine;

public class robotpunchattack : MonoBehaviour {

	bool once=true;

	void OnAwake() {
		once = true;
	}

	void OnEnable(){
		once = true;
	}

	/// <summary>
	/// One contact has at most one effect: 100 damage to an Enemy, or SplitCar on a Destroyable.
	/// </summary>
	void OnCollisionEnter (Collision other) {

		if(other.gameObject.tag=="Enemy" && once)
		{		
			DamagePackage damage;
			damage.Damage = 100;
			damage.Owner = this.gameObject;
			other.collider.gameObject.SendMessage ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);		

			once=false;
		}

		if(other.gameObject.tag=="Destroyable" && once==true)
		{	
		    
			other.gameObject.SendMessage ("SplitCar");

			once=false;
		}

		// Rearmed at the end of every contact, so the next collision can hit again.
		once = true;

	}
}
