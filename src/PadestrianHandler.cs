using UnityEngine;

public class PadestrianHandler : MonoBehaviour {

    /// <summary>
    /// Plays the pedestrian's death animation; whoever kills it removes it.
    /// </summary>
    public void Death()
    {
        GetComponent<Animator>().Play("Death");
    }
}
