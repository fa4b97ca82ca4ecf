/*
 * Base for the ways of picking rows of an element. Subclasses supply filtered search and update
 * cursors and a count. The base adds filterless shortcuts and a default that gathers the selected
 * IDs by scanning the search cursor.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public abstract class FogElementSelector
    {
        protected FogElementSelector(IFogElement element)
        {
            Element = element;
        }
        public IFogElement Element { get; }

        public FOGCursor Search()
        {
            return Search(null);
        }

        public FOGCursor Update()
        {
            return Update(null);
        }


        public abstract FOGCursor Search(IQueryFilter filter);

        public abstract FOGCursor Update(IQueryFilter filter);

        public virtual bool SelectsEntireElement
        {
            get { return false; }
        }

        public abstract int FeatureCount { get; }

        /// <summary>
        /// Empty or null IDs are skipped and each repeated ID is kept once; for example, rows with
        /// IDs A, A and empty give {A}. The cursor is disposed before the set is returned.
        /// </summary>
        public virtual IEnumerable<string> GetSelectedIds()
        {
            HashSet<string> ids = new HashSet<string>();
            using (var cursor = Search())
            {
                foreach (var iRow in cursor.Rows)
                {
                    var id = Element.GetRowValue<string>(iRow, Element.Fields.IDFieldName);
                    if (!string.IsNullOrEmpty(id) && !ids.Contains(id))
                    {
                        ids.Add(id);
                    }
                }
            }
            return ids;
        }
    }
}
