// Stand-in for the Curvy spline asset, not its code: the controller that traffic rides on, with a
// straight path along its forward standing in for the spline, and the types that the Curvy
// interfaces in src/ name, empty.
namespace FluffyUnderware.Curvy.Controllers {
    using UnityEngine;

    public class SplineController : MonoBehaviour {
        public float Speed { get; set; }

        /// <summary>
        /// While enabled, moves its object along its forward at Speed units/s.
        /// </summary>
        void Update() {
            transform.position += transform.forward * Speed * Time.deltaTime;
        }
    }
}

namespace FluffyUnderware.Curvy {
    public interface ICurvyMetadata { }
}

namespace FluffyUnderware.Curvy.Generator {
    public class CGModule { }

    public class CGData { }

    public class CGModuleInputSlot { }

    public class CGModuleOutputSlot { }

    public class CGDataRequestParameter { }
}

namespace FluffyUnderware.DevTools.Extensions {
}
