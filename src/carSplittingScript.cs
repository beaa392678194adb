/*
 * Car destruction sequence started by SplitCar: fire appears after 1 s, then 3 s later the fire
 * goes out, the optional explosion shows and every material turns black. The object is destroyed 8
 * s after SplitCar.
 */
using UnityEngine;

public class carSplittingScript : MonoBehaviour {

	public GameObject[] mesh;
	public GameObject MeshToChange;
	public GameObject ExploisionEffect;
	public GameObject FireParticles;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SplitCar()
	{
		Invoke ("StartFire", 1f);
		Destroy (this.gameObject, 8);
	}

	void StartFire(){

		FireParticles.SetActive(true);	
		Invoke ("ChangeTexture", 3f);


	}

	void ChangeTexture() {

		FireParticles.SetActive(false);

		if(ExploisionEffect!=null) {
			ExploisionEffect.SetActive(true);
		}

		for (int i = 0; i < MeshToChange.GetComponent<Renderer>().materials.Length; i++) {
			MeshToChange.GetComponent<Renderer>().materials[i].color = Color.black;
		}
	}
}
