/*
 * Clone builder choice: clone each item individually, or clone them as one group.
 */
using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.Curvy;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Legacy
{
    public enum SplinePathCloneBuilderMode
    {
        CloneIndividual,
        CloneGroup
    }
}
