using UnityEngine;

namespace FluffyUnderware.Curvy.Utils
{
}
