/*
 * Heading choices at spline connections, valued from -1 (Minus) to 2 (Auto).
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum ConnectionHeadingEnum
    {
        Minus =-1,
        Sharp = 0,
        Plus =1,
        Auto=2
    }
}
