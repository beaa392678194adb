using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the object tagged HealthHandler and holds the player's four bars.
/// </summary>
public class HealthStaminaHandler : MonoBehaviour {

    public Image HealthBar, StaminaBar, ExpBar, Stars;
}
