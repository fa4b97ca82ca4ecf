using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.Objects.FromMap;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    /// <summary>
    /// Base for runoff map selection processors, adding a lookup of the single connection point hit
    /// by a query geometry.
    /// </summary>
    internal abstract class He7RunoffObjectMapSelectionProcessor : FogObjectSimpleMapSelectionProcessor
    {
        /// <summary>
        /// Returns the key of the one connection point that intersects queryGeometry and matches
        /// the where clause, or null when none or more than one match. The key comes from the
        /// object group's KeyField, or from the ID field when there is no group. Both the filter
        /// and queryGeometry are released, so the caller must not use the geometry afterwards.
        /// </summary>
        protected static string FindCompatibleIdInSelection(IGeometry queryGeometry, string compatibleSewerTypeWhereClause, IFogElement conPointElement)
        {
            string conPointId = null;

            var og = conPointElement.FogObjectGroup;
            string keyField = og != null ? og.KeyField : conPointElement.Fields.IDFieldName;

            var filter = GdbUtils.CreateSpatialFilter(string.Empty, compatibleSewerTypeWhereClause, queryGeometry, conPointElement.Fields.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var conPointCursor = FOGCursor.MakeSearchCursor(conPointElement.ESRIFeatureClass, filter, true))
            {
                if (conPointCursor.GetNext())
                {
                    var currentConPointFeature = conPointCursor.CurrentFeature;
                    conPointId = GdbUtils.GetRowValue<string>(currentConPointFeature, conPointElement.Fields.FindESRIIndex(keyField));

                    // A second hit makes the choice ambiguous, so the result is reset to null.
                    if (conPointCursor.GetNext())
                    {
                        conPointId = null;
                    }
                }
            }

            CommonUtils.ReleaseComObjects(filter, queryGeometry);

            return conPointId;
        }
    }
}
