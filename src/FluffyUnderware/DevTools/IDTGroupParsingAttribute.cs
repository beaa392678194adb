/*
 * Contract for attributes that expose a group Path string.
 */
using UnityEngine;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.DevTools
{
	public interface IDTGroupParsingAttribute
	{
		string Path { get; }
	}

    
    
}
