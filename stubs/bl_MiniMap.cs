// Stand-in for the minimap asset, not its code: no map is drawn; it keeps the object it follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour {
    public GameObject Target;

    public void TargetAssign(GameObject target) {
        Target = target;
    }
}
