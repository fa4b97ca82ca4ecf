/*
 * Holds one element's edited objects keyed by OID, together with load flags and the where-clauses
 * already applied. The loader reads these to skip repeated reads, and the saver uses them to look
 * objects up by OID.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    internal class FogElementGroupEditingContent
    {
        public FogElementGroupEditingContent()
        {
            ObjectsByOid = new Dictionary<int, IFogGroupEditedObject>();
        }

        public bool IsAllDataLoaded { get; set; }

        public bool IsSelectionLoaded { get; set; }

        private HashSet<string> m_loadedQueries = new HashSet<string>();

        public void AddWhereClauseApplied(string whereClause)
        {
            // Clauses are compared as exact strings, so two clauses that differ only in spacing
            // count as different queries.
            m_loadedQueries.Add(whereClause);
        }

        public bool IsLoadedForWhereClause(string whereClause)
        {
            return m_loadedQueries.Contains(whereClause);
        }

        private IDictionary<int, IFogGroupEditedObject> ObjectsByOid { get; set; }

        public IEnumerable<IFogGroupEditedObject> Objects
        {
            get
            {
                if (ObjectsByOid == null)
                    return null;
                return ObjectsByOid.Values;
            }
        }

        public void Add(IFogGroupEditedObject groupEditedObject)
        {
            // Dictionary.Add throws on a duplicate OID, so callers check ContainsOid first.
            ObjectsByOid.Add(groupEditedObject.OID, groupEditedObject);
        }

        public IFogGroupEditedObject this[int oid]
        {
            get
            {
                IFogGroupEditedObject result;
                // An OID that was never loaded yields null instead of an exception.
                ObjectsByOid.TryGetValue(oid, out result);
                return result;
            }
        }

        public bool ContainsOid(int oid)
        {
            return ObjectsByOid.ContainsKey(oid);
        }
    }
}
