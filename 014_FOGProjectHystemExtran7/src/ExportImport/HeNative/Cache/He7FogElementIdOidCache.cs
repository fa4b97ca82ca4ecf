/*
 * Maps each non-null ID in one FOG element's table to the object ID of its row. The map is built
 * once, when the object is constructed, and exposed through Cache. The query asks only for the ID
 * field and skips rows whose ID is null.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal class He7FogElementIdOidCache
    {
        public Dictionary<string, int> Cache { get; private set; }

        public He7FogElementIdOidCache(Interfaces.IFogElement element)
        {
            Cache = new Dictionary<string, int>();
            CacheElementIdsIntoSet(element, Cache);
        }

        protected void CacheElementIdsIntoSet(Interfaces.IFogElement element, Dictionary<string, int> idToOidCache)
        {
            Interfaces.IFogField idField = element.Fields.IDField;
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(element, true, false, idField.InternalName),
                string.Format("{0} IS NOT NULL", idField.ESRIName));

            using (FOGCursor rows = FOGCursor.MakeSearchCursor(element.ESRITable, queryFilter, true))
            {
                foreach (IRow row in rows.Rows)
                {
                    string id = (string)GdbUtils.GetRowValue(row, idField.ESRIIndex);
                    // When two rows share an ID, the first row the cursor returns keeps its OID,
                    // and later ones are skipped so that Add does not throw.
                    if (!idToOidCache.ContainsKey(id))
                    {
                        idToOidCache.Add(id, row.OID);
                    }
                }
            }

            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
