/*
 * Holds groups of element internal names that share one namespace. The lookup returns the first
 * group containing the element's name, or a one-name group if none does. For example, after
 * Add("A","B"), asking for "B" gives {A, B} and asking for "C" gives [C].
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Interfaces;

namespace FOG.Project.Network.Construction.Naming
{
	public class FogSharedNamespaceElements : IFogSharedNamespaceElements
	{
		private readonly List<HashSet<string>> m_sharedNamespaceElements = new List<HashSet<string>>();

		public void Add(params string[] internalElementNamesofSingleNamespace)
		{
			m_sharedNamespaceElements.Add(new HashSet<string>(internalElementNamesofSingleNamespace));
		}

		public IEnumerable<string> GetSharedNamespaceGroup(IFogElement element)
		{
			IEnumerable<string> sharedElementGroup = m_sharedNamespaceElements.FirstOrDefault(
				elements => elements.Contains(element.InternalName));

			return sharedElementGroup ?? (new[] { element.InternalName });
		}
	}
}
