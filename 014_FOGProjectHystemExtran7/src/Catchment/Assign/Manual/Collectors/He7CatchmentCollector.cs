/*
 * Collects the named features of the target element that intersect a query geometry, for manual
 * assignment. Each match with a non-empty ID is returned with its OID and a copy of its shape, and
 * empty IDs set a flag.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors {
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Assignment.Manual;
    using FOG.Project.Catchment.Assignment.Manual.Model;

    internal sealed class He7CatchmentCollector : FogAssignEntityCollector {
        public override IFogManualAssignmentNames GetSelectedRows(IGeometry queryGeometry, CursorOptions options) {
            // An empty query geometry returns an empty result without a search.
            if (GeometryUtils.IsNullOrEmpty(queryGeometry)) {
                return new FogManualAssignmentNames();
            }
            IFeatureLayer sourceLayer = TargetElement.ESRIFeatureLayer;
            // Only non-default cursor options require the layer to pass CanBeUsedInAssignment.
            if (options != default(CursorOptions) && !CanBeUsedInAssignment(sourceLayer)) {
                return new FogManualAssignmentNames();
            }
            FogManualAssignmentNames resultRowNames = new FogManualAssignmentNames();
            IFeatureClass targetFeatureClass = TargetElement.ESRIFeatureClass;
            // The projected copy is reassigned to queryGeometry and released at the end, so the
            // caller's geometry is not released.
            queryGeometry = GeometryUtils.CopyAndProject(queryGeometry, targetFeatureClass);
            ISpatialFilter spatialFilter = CreateCompatibleSpatialFilter(queryGeometry);
            // Default options search the feature class directly; other options search through the
            // layer with those options.
            using (FOGCursor da = (options == default(CursorOptions)) ? FOGCursor.MakeSearchCursor(targetFeatureClass, spatialFilter, recycling: true) : FOGCursor.MakeSearchCursor(sourceLayer, spatialFilter, true, options)) {
                foreach (IFeature current in da.Features) {
                    string rowName = GdbUtils.GetRowValue(current, this.IdField.ESRIIndex) as string;
                    if (!string.IsNullOrEmpty(rowName)) {
                        SimplifiedRowNameWithGeometry item = new SimplifiedRowNameWithGeometry(current.OID, rowName) {
                            Geometry = current.ShapeCopy
                        };
                        resultRowNames.Add(item);
                    }
                    else {
                        // Rows without a name are left out and reported through this flag.
                        resultRowNames.WereEmptyNamesFoundAndIgnored = true;
                    }
                }
            }
            CommonUtils.ReleaseComObjects(spatialFilter, queryGeometry);
            return resultRowNames;
        }

        /// <summary>
        /// Fetches only the ID field plus whatever the flags add, and uses an intersects relation
        /// with no where clause.
        /// </summary>
        private ISpatialFilter CreateCompatibleSpatialFilter(IGeometry queryGeometry) {
            string subfields = FOGCursor.MakeFieldsList(this.TargetElement, true, true, new[]{this.IdField.InternalName});
            string whereClause = string.Empty;
            return GdbUtils.CreateSpatialFilter(subfields, whereClause, queryGeometry, this.TargetElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
        }
    }
}
