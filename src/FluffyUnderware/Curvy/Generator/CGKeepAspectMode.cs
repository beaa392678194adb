/*
 * Aspect handling choice: off, or scale along U or along V.
 */
using UnityEngine;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Generator
{
    public enum CGKeepAspectMode
    {
        Off,
        ScaleU,
        ScaleV
    }
}
