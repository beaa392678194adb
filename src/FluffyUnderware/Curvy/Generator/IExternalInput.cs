using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
	/// <summary>
	/// Interface implemented by a CGModule, that can be fed with Input from a non-Curvy component
	/// </summary>
	public interface IExternalInput
	{
		/// <summary>
		/// Read-only, so implementers decide the value and callers cannot set it.
		/// </summary>
		bool SupportsIPE { get; }
	}
}
