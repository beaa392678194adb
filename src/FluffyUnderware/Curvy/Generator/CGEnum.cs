/*
 * Generator options: U or V axis, a yes/no/auto tri-state, collider kind, and whether references
 * come from the source or the module itself.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

namespace FluffyUnderware.Curvy.Generator
{
    public enum CGUVEnum : int 
    {
        U, 
        V
    }

    public enum CGYesNoAuto
    { 
        Yes,
        No,
        Auto
    };

    public enum CGColliderEnum
    {
        None,
        Mesh,
        Box,
        Sphere
    }

    public enum CGReferenceMode
    {
        Source,
        Self
    }
}
