/*
 * Builds, for one element at a time, a set of IDs to reject, and answers membership queries on it.
 * For Pipe, the set holds the face IDs found in seven structure elements (Weir, Pump, Orifice,
 * Throttle, QController, HController, Valve). For Manhole, it holds those found in Basin, Soakaway
 * and Outlet. Any other element gets an empty set. InitializeForElement must run before
 * IsInvalidId; calling it again replaces the previous set.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Network
{
    internal class IgnoreStructureBarersSelectionFilter : IFogElementSelectionFilter
    {
        private HashSet<string> m_invalidIds
            = new HashSet<string>();

        public void InitializeForElement(IFogElement element)
        {
            // Element names are compared by exact, case-sensitive string equality.
            if (element.InternalName == "Pipe")
            {
                m_invalidIds = CollectIdsForPipesWithStructures(element.Structure);
            }
            else if (element.InternalName == "Manhole")
            {
                m_invalidIds
                    = CollectIdsForManholesWithStructures(element.Structure);
            }
            else
            {
                m_invalidIds = new HashSet<string>();
            }
        }

        private HashSet<string> CollectIdsForPipesWithStructures(
            IFogStructure structure)
        {
            return CollectUniqueIds(structure,
                                    "Weir", "Pump", "Orifice",
                                    "Throttle", "QController",
                                    "HController", "Valve");
        }

        private HashSet<string> CollectIdsForManholesWithStructures(
            IFogStructure structure)
        {
            return CollectUniqueIds(structure,
                                    "Basin", "Soakaway",
                                    "Outlet");
        }

        /// <summary>
        /// Merges the face IDs of every named element into one set, so an ID found in several
        /// structure tables appears once.
        /// </summary>
        private HashSet<string> CollectUniqueIds(
            IFogStructure structure, params string[] elementNames)
        {
            var uniqueIds = new HashSet<string>();

            foreach (var name in elementNames)
            {
                // An unknown name here depends entirely on how the structure indexer handles it;
                // no check is made.
                var elementWithStructure = structure[name];
                IQueryFilter filter = CreateIdQueryFilter(elementWithStructure);
                IEnumerable<string> ids = GdbUtils.GetValuesFromTable<string>(
                    elementWithStructure.ESRITable,
                    filter, elementWithStructure.Fields.FaceIDField.ESRIIndex, true);
                foreach (var id in ids)
                {
                    if (!uniqueIds.Contains(id))
                    {
                        uniqueIds.Add(id);
                    }
                }
            }

            return uniqueIds;
        }

        /// <summary>
        /// Limits the query to the face ID field and to rows where that field is not null, so null
        /// IDs never enter the set.
        /// </summary>
        private IQueryFilter CreateIdQueryFilter(IFogElement fogElement)
        {
            string subfields = FOGCursor.MakeFieldsList(
                fogElement, true, false,
                fogElement.Fields.FaceIDFieldName);
            string construction = FogQueryConstructor.FieldIsNotNull(
                fogElement.Fields.FaceIDField.ESRIName);
            return GdbUtils.CreateQueryFilter(subfields, construction);
        }

        /// <summary>
        /// Returns false for every ID until InitializeForElement has run for a Pipe or Manhole
        /// element.
        /// </summary>
        public bool IsInvalidId(string id)
        {
            return m_invalidIds.Contains(id);
        }
    }
}
