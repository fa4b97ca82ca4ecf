/*
 * Returns a group of names sharing a namespace with the given element.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	public interface IFogSharedNamespaceElements
	{
		IEnumerable<string> GetSharedNamespaceGroup(IFogElement element);
	}
}
