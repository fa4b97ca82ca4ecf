/*
 * Gives runoff processors a static search for a single connection point. It looks for features
 * that intersect the query geometry and match the where clause. A name is returned only when
 * exactly one feature matches and its key is non-empty; otherwise the result is null.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection;
using FOG.Project.Structure;

namespace FOG.Project.Objects.FromMap
{
    public abstract class FogRunoffObjectMapSelectionProcessor : FogObjectSimpleMapSelectionProcessor
    {
        protected static IFogConnectionPointName FindCompatibleIdInSelection(IGeometry queryGeometry, string compatibleSewerTypeWhereClause, IFogElement conPointElement)
        {
            // Prepare to search
            string locatedPointId = null;
            var queryGroupObject = conPointElement.FogObjectGroup;
            // Unlike the simple processor, this falls back to the ID field rather than the face-ID
            // field.
            string queryKeyField = queryGroupObject != null
                ? queryGroupObject.KeyField
                : conPointElement.Fields.IDFieldName;
            var filter = Common.GdbUtils.CreateSpatialFilter(string.Empty, compatibleSewerTypeWhereClause,
                queryGeometry,
                conPointElement.Fields.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var queryCursor = conPointElement.Search(filter))
            {
                if (queryCursor.GetNext())
                {
                    // The cast throws if the key value is not a string; a null value stays null.
                    locatedPointId = (string)queryCursor.CurrentFeature.GetRowValue(conPointElement.Fields.FindESRIIndex(queryKeyField));
                    // only one feature per cursor is a match, else it is invalid
                    if (queryCursor.GetNext())
                        locatedPointId = null;
                }
            }
            // The query geometry is released here as well, so callers must not use it after this
            // call.
            CommonUtils.ReleaseComObjects(filter, queryGeometry);
            if (!string.IsNullOrEmpty(locatedPointId))
                return new FogConnectionPointName(conPointElement, locatedPointId);
            return null;
        }
    }
}
