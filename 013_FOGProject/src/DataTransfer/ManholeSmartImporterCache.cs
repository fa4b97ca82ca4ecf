/*
 * Fills the inherited dictionary with one ImportManholeInfo per manhole ID, read from the
 * "Manhole" element of Structure with coordinates taken from its XCoord and YCoord fields.
 * Structure must be set before Cache is called.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Class storing manholes content as a dictionary of its item structures
    /// </summary>
    public class ManholeSmartImporterCache : ElementContentCache<ImportManholeInfo>
    {
        /// <summary>
        /// Cache all data from element features
        /// </summary>
        public override void Cache()
        {
            IFogElement manholeLayer = Structure["Manhole"];

            // Fetches only the ID and coordinate fields and excludes rows whose ManholeID is null
            // or empty.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(manholeLayer,
                    true, true, "ManholeID", "XCoord",
                    "YCoord"),
                FogQueryConstructor.FieldIsNotNullOrEmptyString(manholeLayer, "ManholeID"));
            using (FOGCursor rows = manholeLayer.Search(queryFilter))
            {
                foreach (IRow row in rows.Rows)
                {
                    string id = manholeLayer.GetRowValue<string>(row, "ManholeID");
                    double? x = manholeLayer.GetNullableRowValue<double>(row, "XCoord");
                    double? y = manholeLayer.GetNullableRowValue<double>(row, "YCoord");
                    // The ContainsKey check keeps the first row for a repeated ID, since
                    // Dictionary.Add would throw. Rows missing either coordinate are skipped.
                    if (!m_items.ContainsKey(id) && x.HasValue && y.HasValue) m_items.Add(id,
                        new ImportManholeInfo(id, x.Value, y.Value));
                }
            }

            // Released only after the cursor has been disposed.
            CommonUtils.ReleaseComObject(queryFilter);
        }        
    }
}
