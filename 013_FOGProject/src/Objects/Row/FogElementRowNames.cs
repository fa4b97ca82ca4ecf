/*
 * Holds a list of row names for one element, in insertion order. Two side dictionaries index the
 * names by string ID and by OID. The indexes back duplicate detection and are used to build SQL
 * where-clauses that select those rows. They can also convert the names into object-group names.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Linq;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.Objects.Row
{
    public class FogElementRowNames : IFogElementRowNames
    {
        private readonly List<IFogRowName> m_namesAsList = new List<IFogRowName>();
        private readonly Dictionary<string, IFogRowName> m_namesById = new Dictionary<string, IFogRowName>();
        private readonly Dictionary<int, IFogRowName> m_namesByOid = new Dictionary<int, IFogRowName>();

        public FogElementRowNames(IFogElement element)
        {
            Element = element;
        }

        public IFogElement Element { get; private set; }

        public void Add(IFogRowName name)
        {
            // Elements are compared by InternalName, not by reference.
            if (name.Element.InternalName != Element.InternalName)
            {
                throw new ArgumentException("Name belongs to different element than the names list");
            }

            // A name counts as a duplicate if either its ID or its OID is already known. In that
            // case it is silently ignored.
            if (Contains(name))
            {
                return;
            }

            m_namesAsList.Add(name);
            // Contains has already ruled out both keys, so the Dictionary.Add calls in
            // RegisterName cannot hit a duplicate.
            RegisterName(name);
        }

        private void RegisterName(IFogRowName name)
        {
            // An empty ID or a negative OID means that part is absent, so it is not indexed.
            if (!string.IsNullOrEmpty(name.ID))
            {
                m_namesById.Add(name.ID, name);
            }

            if (name.OID >= 0)
            {
                m_namesByOid.Add(name.OID, name);
            }
        }

        public bool Contains(IFogRowName name)
        {
            if (!string.IsNullOrEmpty(name.ID) && m_namesById.ContainsKey(name.ID))
            {
                return true;
            }

            if (name.OID >= 0 && m_namesByOid.ContainsKey(name.OID))
            {
                return true;
            }

            return false;
        }

        public void Add(IEnumerable<IFogRowName> names)
        {
            foreach (var name in names)
            {
                Add(name);
            }
        }

        public IFogRowName this[int index]
        {
            get { return m_namesAsList[index]; }
        }

        public int Count
        {
            get { return m_namesAsList.Count; }
        }

        public void Clear()
        {
            m_namesAsList.Clear();
            m_namesById.Clear();
            m_namesByOid.Clear();
        }

        /// <summary>
        /// This returns an empty string, not a clause, when no name has an ID.
        /// </summary>
        public string MakeWhereClauseForObjectNameIds()
        {
            var ids = this.Cast<IFogRowName>().Where(name => !string.IsNullOrEmpty(name.ID)).
                Select(name => name.ID).ToList();
            if (!ids.Any())
                return string.Empty;

            return Element.IdFieldInList(Element.Fields.IDFieldName, ids);
        }

        /// <summary>
        /// Names with an OID are matched by OID; only names without one fall back to ID. For
        /// example, ("a",5), ("b",-1) and ("",-1) give OIDs [5] and IDs ["b"]; the third name is
        /// left out. When both lists are non-empty, the two clauses are joined with Or.
        /// </summary>
        public string MakeWhereClauseForObjectNameOidsOrIds()
        {
            var oids = this.Cast<IFogRowName>().Where(objectName => objectName.OID >= 0).
                Select(objectName => objectName.OID).ToList();
            var ids = this.Cast<IFogRowName>().Where(objectName => objectName.OID < 0 && !string.IsNullOrEmpty(objectName.ID)).
                Select(objectName => objectName.ID).ToList();

            string oidsClause = string.Empty;
            if (oids.Any())
            {
                oidsClause = Element.OidInList(oids);
            }
            string idClause = string.Empty;
            if (ids.Any())
            {
                idClause = Element.IdFieldInList(Element.Fields.IDFieldName, ids);
            }

            if (string.IsNullOrEmpty(oidsClause))
            {
                return idClause;
            }

            if (string.IsNullOrEmpty(idClause))
            {
                return oidsClause;
            }

            return FogQueryConstructor.Or(oidsClause, idClause);
        }

        public System.Collections.Generic.IEnumerator<IFogRowName> GetEnumerator()
        {
            return m_namesAsList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IFogGroupObjectNamesList ToObjectGroupNames()
        {
            // This returns null when the element has no object group. Otherwise each name is
            // carried over with its ID and OID.
            if (Element.FogObjectGroup == null)
                return null;

            IFogGroupObjectNamesList namesOfGroup = new FogGroupObjectNamesList();
            foreach (IFogRowName name in this)
            {
                IFOGObjectName result = new FOGObjectName(name.ID, name.OID, Element.FogObjectGroup);
                namesOfGroup.Add(result);
            }

           return namesOfGroup;
        }
    }
}
