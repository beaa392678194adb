// Stand-in for Unity's Standard Assets image effect, not its code: there is no renderer here, so
// the motion blur is only a component to switch on and off.
namespace UnityStandardAssets.ImageEffects {
    using UnityEngine;

    public class MotionBlur : MonoBehaviour { }
}
