/*
 * Builds the reverse of the ID-to-OID cache: a map from each row's object ID to its ID string for
 * one FOG element. It is filled once in the constructor from a cursor over the ID field of rows
 * whose ID is not null.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using System.Collections.Generic;
using Interfaces = FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal class He7FogElementOidIdCache
    {
        public Dictionary<int, string> Cache { get; private set; }

        public He7FogElementOidIdCache(Interfaces.IFogElement element)
        {
            Cache = new Dictionary<int, string>();
            CacheElementIdsIntoSet(element, Cache);
        }

        private void CacheElementIdsIntoSet(Interfaces.IFogElement element, Dictionary<int, string> oidToIdCache)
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
                    // The check lets a repeated OID keep the first ID read, so Add never throws on
                    // a duplicate key.
                    if (!oidToIdCache.ContainsKey(row.OID))
                    {
                        oidToIdCache.Add(row.OID, id);
                    }
                }
            }

            // The filter is released only after the using block has disposed the cursor that used
            // it.
            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
