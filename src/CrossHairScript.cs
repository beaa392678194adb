using UnityEngine;

public class CrossHairScript : MonoBehaviour {

    public Texture2D crosshair;
    public  Rect position;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Recomputed every frame so the texture stays centred when the screen size changes.
        position = new Rect((Screen.width - crosshair.width) / 2, (Screen.height - crosshair.height) / 2, crosshair.width, crosshair.height);
    }
    void OnGUI()
    {
       
        GUI.DrawTexture(position, crosshair);
       
    }
}
