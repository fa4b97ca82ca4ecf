/*
 * Collects the ids and shapes of features that meet a query geometry and carry exactly one sewer
 * type in their type field. Unless all rows are requested, the feature layer must first pass
 * CanBeUsedInAssignment. The query then runs on the layer with the given cursor options, or on the
 * whole feature class when options is All. Features without an id are skipped and flagged in the
 * returned collection.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors {
    public sealed class HeConnectionPointCollector : FogAssignEntityCollector {
        #region Properties

        public IFogField TypeField { get; set; }

        public HeSewerType SewerType { get; set; }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Returns an empty collection for a null or empty geometry, or when options is not All and
        /// the layer may not be used.
        /// </summary>
        public override IFogManualAssignmentNames GetSelectedRows(IGeometry queryGeometry, CursorOptions options) {
            var rowNames = new FogManualAssignmentNames();
            if (!GeometryUtils.IsNullOrEmpty(queryGeometry)) {
                IFeatureLayer featureLayer = TargetElement.ESRIFeatureLayer;
                // With CursorOptions.All the layer is not checked, and the query runs on the
                // feature class instead of the layer.
                if (options == CursorOptions.All || CanBeUsedInAssignment(featureLayer)) {
                    IFeatureClass featureClass = TargetElement.ESRIFeatureClass;
                    // The geometry is copied before it is projected, so the caller's geometry
                    // keeps its own spatial reference.
                    queryGeometry = GeometryUtils.Project(GeometryUtils.CreateCopy(queryGeometry), featureClass);
                    string fields = FOGCursor.MakeFieldsList(TargetElement, true, true, IdField.InternalName, TypeField.InternalName);
                    // The d format writes the enum's numeric value. For a type field named TYPE
                    // and a SewerType whose underlying value is 2, the clause is (TYPE=2).
                    string where = string.Format("({0}={1:d})", TypeField.ESRIName, SewerType);
                    IQueryFilter filter = GdbUtils.CreateSpatialFilter(queryGeometry, featureClass);
                    filter.SubFields = fields;
                    filter.WhereClause = where;
                    // Both branches use the same filter; only the layer-based cursor receives the
                    // options.
                    using (var cursor = options == CursorOptions.All ? FOGCursor.MakeSearchCursor(featureClass, filter, true) : FOGCursor.MakeSearchCursor(featureLayer, filter, true, options)) {
                        foreach (IFeature feature in cursor.Features) {
                            string id = (string) GdbUtils.GetRowValue(feature, IdField.ESRIIndex);
                            if (!string.IsNullOrEmpty(id)) {
                                var description = new SimplifiedRowNameWithGeometry(feature.OID, id) {Geometry = feature.ShapeCopy};
                                rowNames.Add(description);
                            } else {
                                rowNames.WereEmptyNamesFoundAndIgnored = true;
                            }
                        }
                    }
                    CommonUtils.ReleaseComObjects(filter);
                }
            }
            return rowNames;
        }

        #endregion //Methods
    }
}
