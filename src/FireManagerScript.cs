using UnityEngine;

public class FireManagerScript : MonoBehaviour {

    /// <summary>
    /// Index of the gun in use, into bulletInstantiation's bullet and fireRate.
    /// </summary>
    public static int currentGun;
}
