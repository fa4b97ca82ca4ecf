/*
 * Tracks ids accepted during this object's lifetime. All elements in one shared namespace group
 * use the same set, so an id accepted for one element is refused for the others.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Network.Construction.Naming
{
    public class FogUniqueIdCollector : IFogUniqueIdCollector
    {
        private readonly Dictionary<string, HashSet<string>> m_uniqueIdsByElement =
            new Dictionary<string, HashSet<string>>();

        public FogUniqueIdCollector()
        {
            SharedNamespaceElements = new FogSharedNamespaceElements();
        }

        public IFogSharedNamespaceElements SharedNamespaceElements { get; set; }

        public bool IsAddingUniqueId(IFogElement element, string id)
        {
            HashSet<string> uniqueIds;

            // When an element is seen for the first time, one new set is created and stored under
            // every name in its shared group.
            if (!m_uniqueIdsByElement.TryGetValue(element.InternalName, out uniqueIds))
            {
                var listOfPossibleStructures = SharedNamespaceElements.GetSharedNamespaceGroup(element);
                uniqueIds = new HashSet<string>();
                foreach (var structureName in listOfPossibleStructures)
                {
                    m_uniqueIdsByElement[structureName] = uniqueIds;
                }
            }

            // check if id is unique within the structure
            if (uniqueIds.Contains(id)) return false;

            // For example, asking for "A1" twice within one group returns true the first time and
            // false the second.
            uniqueIds.Add(id);
            return true;
        }
    }
}
