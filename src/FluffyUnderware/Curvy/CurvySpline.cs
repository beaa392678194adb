/*
 * Spline enumerations: interpolation, position mode, clamping, plane, repeat order, gizmo flags,
 * orientation, swirl and update timing.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Utils;
using System;

[Obsolete]
public enum CurvyInitialUpDefinition
{
	ControlPoint,
	MinAxis
}

namespace FluffyUnderware.Curvy
{
	/// <summary>
	/// Interpolation Types
	/// </summary>
	public enum CurvyInterpolation
	{
		Linear,
		CatmullRom,
		TCB,
		Bezier
	}

	public enum CurvyPositionMode
	{
		Relative,
		WorldUnits
	}

	public enum CurvyClamping
	{
		Clamp,
		Loop,
		PingPong
	}

    public enum CurvyPlane
    {
        XY,
        XZ,
        YZ
    }

    public enum CurvyRepeatingOrderEnum
    {
        Random,
        Row
    }

    /// <summary>
    /// Each gizmo has its own bit, so values combine with bitwise OR; None is 0, and bit 1&lt;&lt;0
    /// is never used.
    /// </summary>
    [System.Flags]
	public enum CurvySplineGizmos
	{
		None=0,
		Curve=1<<1,
		Approximation=1<<2,
		Tangents=1<<3,
		Orientation=1<<4,
		Labels=1<<5,

        [Obsolete("Use Metadata instead")]
		UserValues=1<<6,
        /// <summary>
        /// Metadata shares bit 1&lt;&lt;6 with the obsolete UserValues, so both names test the same
        /// flag.
        /// </summary>
        Metadata=1<<6,
        Bounds = 1 << 7,
		/// <summary>
		/// 0xFFFF sets the low sixteen bits, which covers every flag defined above.
		/// </summary>
		All=0xFFFF
	}

    public enum CurvyOrientation
	{
		None,
		Dynamic,
		Static
	}

    public enum CurvyOrientationSwirl
	{
		None,
		Segment,
		AnchorGroup,
        AnchorGroupAbs
	}

	public enum CurvyUpdateMethod
	{
		Update,
		LateUpdate,
		FixedUpdate
	}
}
