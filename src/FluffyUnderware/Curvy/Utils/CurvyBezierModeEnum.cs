/*
 * Bezier handle modes valued 1, 2 and 4, with None at 0.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Utils
{
	public enum CurvyBezierModeEnum
	{
		None=0,
		Direction=1,
		Length=2,
        Connections=4 
	}
}
