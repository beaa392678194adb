using UnityEngine;

namespace FluffyUnderware.Curvy.Generator.Legacy
{
}
