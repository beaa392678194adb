using UnityEngine;

public class GettingSpawnPoints : MonoBehaviour {

    /// <summary>
    /// Set once the player has fired with the button.
    /// </summary>
    public static bool DestructionStarted;
}
