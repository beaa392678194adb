using UnityEngine;

public class MoveBehaviour : MonoBehaviour {

    /// <summary>
    /// True while the player's paw attack is running.
    /// </summary>
    public static bool pawattacking;
}
