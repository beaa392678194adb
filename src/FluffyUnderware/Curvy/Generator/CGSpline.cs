/*
 * Interfaces for modules that answer slot data requests; the path variant also reports its length
 * and whether it is closed.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Utils;

namespace FluffyUnderware.Curvy.Generator
{
	public interface IOnRequestProcessing
	{
		CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
	}

	public interface IOnRequestPath : IOnRequestProcessing
	{
		float PathLength { get; }
		bool PathIsClosed { get; }
	}
}
