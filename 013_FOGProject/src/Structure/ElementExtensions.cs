/*
 * Extension methods that open cursors over a layer's table and read rows from it. Search, Insert
 * and Update pass the dataset's ESRITable to the matching FOGCursor factory. GetRow filters on the
 * id field and returns null, the one match or an exception. GetAllIds calls
 * GetAllValuesInStringField on the id field with no filter. GetAllValuesInStringField sizes an
 * optional progress bar from the row count, then collects the field's distinct non-empty values.
 * Each cursor opened here sits in a using block, so it is disposed even when an exception is
 * thrown.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Structure
{
    public static class ElementExtensions
    {
        public static FOGCursor Search(this IFogDataLayerSet dataset, IQueryFilter filter)
        {
            return FOGCursor.MakeSearchCursor(dataset.ESRITable, filter, true);
        }

        public static FOGCursor Insert(this IFogDataLayerSet dataset, bool useBuffering = false)
        {
            return FOGCursor.MakeInsertCursor(dataset.ESRITable, useBuffering);
        }

        /// <summary>
        /// Takes a buffer size where the other overload takes a flag.
        /// </summary>
        public static FOGCursor Insert(this IFogDataLayerSet dataset, int bufferSize)
        {
            return FOGCursor.MakeInsertCursor(dataset.ESRITable, bufferSize);
        }

        public static FOGCursor Update(this IFogDataLayerSet dataset, IQueryFilter filter)
        {
            return FOGCursor.MakeUpdateCursor(dataset.ESRITable, filter);
        }

        public static IRow GetRow(this IFogElement element, string id)
        {
            var idWhereClause = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, idWhereClause);

            using (var cursor = element.Search(queryFilter))
            {
                // All matches are read into a list before the cursor is disposed, so the count can
                // tell no match, one match and duplicates apart.
                var rows = cursor.Rows.ToList();

                if (rows.Count == 0)
                {
                    return null;
                }
                else if (rows.Count == 1)
                {
                    return rows[0];
                }
                else
                {
                    // A duplicate id throws instead of returning one of the rows.
                    throw new NotUniqueIdException("Layer " + element.DisplayName + " has not unique id " + id);
                }
            }
        }

        public static HashSet<string> GetAllIds(this IFogElement element, IFogProgressBar progressBar = null)
        {
            return element.GetAllValuesInStringField(element.Fields.IDFieldName, null, progressBar);
        }

        public static HashSet<string> GetAllValuesInStringField(
            this IFogElement element, 
            string internalFieldName,
            IQueryFilter filter,
            IFogProgressBar progressBar = null)
        {
            var set = new HashSet<string>();

            if (progressBar != null)
            {
                // The total is the row count under the same filter as the search, so one Step per
                // row reaches the total.
                progressBar.Initialize(Common.Properties.Resources.PROCESSING, element.ESRITable.RowCount(filter));
            }

            using (var cursor = FOGCursor.MakeSearchCursor(element, filter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var value = element.GetRowValue<string>(row, internalFieldName);

                    // Null and empty values are skipped, and repeated values merge in the set:
                    // rows "A", "", "A", "B" give {"A", "B"}.
                    if (!string.IsNullOrEmpty(value))
                    {
                        set.Add(value);
                    }

                    if (progressBar != null)
                    {
                        // Steps for every row read, including skipped rows, so the bar keeps pace
                        // with the count.
                        progressBar.Step();
                    }
                }
            }

            return set;
        }
    }
}
