/*
 * Splits multipart features into single parts in a new scratch workspace, then makes a string id
 * field unique again. A first pass finds every id seen more than once. A second pass rewrites each
 * row with such an id, giving it the id plus a counter suffix not yet in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities.Quick;
using FOG.Interfaces;

namespace FOG.Common.Utilities
{
    public static class TopologicalUtils
    {
        /// <summary>
        /// Converts a featureClass to have only Single geometries
        /// in it. Using the Spatial Analysis EXPLODE function.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <param name="idFieldName"></param>
        /// <param name="name"></param>
        /// <param name="progressBar"></param>
        /// <returns></returns>
        public static IFeatureClass ExplodeFeatureClass(IFeatureClass featureClass, 
            string idFieldName,
            string name, IFogProgressBar progressBar)
        {
            var gp = new FogGeoprocessor();

            // The single-part result is created in this fresh scratch workspace under the given
            // name.
            var scratchWorkspace = GdbUtils.GetNewScratchWorkspace;
            var singlePartClass = gp.GetSinglepartFeaturesFormMulitpartFeatures(featureClass, scratchWorkspace, name, progressBar);

            // The class is returned after FixDuplicateIds has changed it in place.
            FixDuplicateIds(singlePartClass, idFieldName);
            return singlePartClass;
        }

        /// <summary>
        /// Sometimes explode generate the same gp_fid for different
        /// locations/polygons.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <param name="idFieldName"></param>
        private static void FixDuplicateIds(IFeatureClass featureClass, string idFieldName)
        {
            var uniqueIds = new HashSet<string>();
            var duplicateIds = new HashSet<string>();
            int idIndex = featureClass.FindField(idFieldName);

            // no code to handle if id not found
            if (idIndex < 0)
            {
                // A missing id field means nothing is renamed.
                return;
            }

            // find id duplicates
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                // First pass: an id goes into duplicateIds when it is seen a second time, and
                // uniqueIds ends up holding every distinct id. The cast expects a string field.
                foreach (var row in cursor.Rows)
                {
                    var id = (string)GdbUtils.GetRowValue(row, idIndex);
                    if (uniqueIds.Contains(id))
                    {
                        duplicateIds.Add(id);
                    }
                    else
                    {
                        uniqueIds.Add(id);
                    }
                } 
            }

            if (duplicateIds.Any())
            {
                // build select query
                string query = FogQueryConstructor.IdFieldInList(idFieldName, duplicateIds);
                // The filter matches every row carrying a duplicate id, including its first
                // occurrence, so none of them keeps the plain id.
                var duplicateQuery = GdbUtils.CreateQueryFilter(String.Empty, query);

                // change id
                using (var cursor = FOGCursor.MakeUpdateCursor(featureClass, duplicateQuery))
                {
                    foreach (var row in cursor.Rows)
                    {
                        var id = (string)GdbUtils.GetRowValue(row, idIndex);
                        // Example: three rows with id A become A_1, A_2 and A_3, since each new id
                        // is added to uniqueIds before the next row.
                        string newId = GetUniqueId(id, uniqueIds);
                        GdbUtils.SetRowValue(row, idIndex, newId);
                        // Writes the new value back for the current row.
                        cursor.UpdateCurrent();
                    }
                }
            }
        }

        private static string GetUniqueId(string id, HashSet<string> uniqueIds)
        {
            int counter = 0;
            string newId;
            do
            {
                // The counter starts at 1 and rises until a name not in uniqueIds appears.
                // Example: id A with A_1 taken gives A_2.
                newId = $"{id}_{++counter}";
            } while (uniqueIds.Contains(newId));

            // Recording the new id stops a later call from handing it out again.
            uniqueIds.Add(newId);

            return newId;
        }
    }
}
