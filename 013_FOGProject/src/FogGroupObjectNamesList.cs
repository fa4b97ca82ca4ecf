using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// An ordered list of object names of one group. The group is taken from the first name added,
    /// unless it was set before.
    /// </summary>
    [DebuggerDisplay("Count: {Count}")]
    public class FogGroupObjectNamesList : IFogGroupObjectNamesList
    {
        private readonly List<IFOGObjectName> m_names = new List<IFOGObjectName>();

        public IFogObjectGroup ListGroup { get; set; }

        public int Count
        {
            get { return m_names.Count; }
        }

        public IFOGObjectName this[int index]
        {
            get { return m_names[index]; }
            set { m_names[index] = value; }
        }

        /// <summary>
        /// True when every name has both an object id and a textual id.
        /// </summary>
        public bool IsWellDescribed
        {
            get { return m_names.All(name => name.OID >= 0 && !string.IsNullOrEmpty(name.ID)); }
        }

        public void Add(IFOGObjectName name)
        {
            if (ListGroup == null)
            {
                ListGroup = name.ParentGroup;
            }
            m_names.Add(name);
        }

        public void Add(IFogGroupObjectNamesList namesList)
        {
            foreach (IFOGObjectName name in namesList)
            {
                Add(name);
            }
        }

        public void Remove(IFOGObjectName name)
        {
            m_names.Remove(name);
        }

        public IFOGObjectName Get(int oid)
        {
            return m_names.FirstOrDefault(name => name.OID == oid);
        }

        public IFOGObjectName Get(string id)
        {
            return m_names.FirstOrDefault(name => name.ID == id);
        }

        public void Clear()
        {
            m_names.Clear();
        }

        public bool Contains(IFOGObjectName name)
        {
            return m_names.Contains(name);
        }

        /// <summary>
        /// The group reads the missing ids from its table; a list without a group is left as it is.
        /// </summary>
        public void CompleteNames(bool completeOID, bool completeID)
        {
            if (ListGroup != null && m_names.Count > 0)
            {
                ListGroup.ComplementObjectNames(this, completeOID, completeID);
            }
        }

        public string MakeWhereClauseForObjectNames()
        {
            return MakeWhereClauseForObjectNames(false);
        }

        /// <summary>
        /// Names with an object id are searched by it, the others by their textual id (always so
        /// when idSearchOnly is set). An empty list gives an empty clause.
        /// </summary>
        public string MakeWhereClauseForObjectNames(bool idSearchOnly)
        {
            if (m_names.Count == 0 || ListGroup == null)
            {
                return string.Empty;
            }

            var oids = new List<int>();
            var ids = new List<string>();
            foreach (IFOGObjectName name in m_names)
            {
                if (name.OID >= 0 && !idSearchOnly)
                {
                    oids.Add(name.OID);
                }
                else if (!string.IsNullOrEmpty(name.ID))
                {
                    ids.Add(name.ID);
                }
                else
                {
                    throw new ArgumentException("One of the object names contains no OID and ID values: name can't be used");
                }
            }

            IFogElement element = ListGroup.GroupFactory.Project.Structure[ListGroup.GroupName];
            string oidClause = oids.Count > 0
                ? FogQueryConstructor.FieldInList(element.ESRITable.OIDFieldName, oids.Distinct())
                : string.Empty;
            string idClause = ids.Count > 0
                ? FogQueryConstructor.IdFieldInList(element.Fields.FindESRIName(element.Fields.IDFieldName), ids.Distinct())
                : string.Empty;

            if (oidClause.Length > 0 && idClause.Length > 0)
            {
                return "(" + oidClause + ") OR (" + idClause + ")";
            }
            return oidClause.Length > 0 ? oidClause : idClause;
        }

        public IEnumerator<IFOGObjectName> GetEnumerator()
        {
            return m_names.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
