/*
 * Metadata that can blend toward another metadata by factor f, either as an untyped object or
 * typed as U.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Utils;

namespace FluffyUnderware.Curvy
{
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata 
    {
        object Value { get; }
        object InterpolateObject(ICurvyMetadata b, float f);
    }
    public interface ICurvyInterpolatableMetadata<U> : ICurvyInterpolatableMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }
}
