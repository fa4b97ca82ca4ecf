/*
 * Finds connection-point features that meet a query geometry and whose type field holds one of a
 * set of sewer types, and returns their object ids and ids, each with a copy of its shape.
 * GetSelectedRows copies the query geometry and projects it into the target element's spatial
 * reference. It then builds a spatial filter limited to the id and type fields and reads the
 * matches through the feature class, not through a layer.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors {
    internal sealed class He7ConnectionPointCollector : FogAssignEntityCollector {
        #region Constructors

        public He7ConnectionPointCollector() {
            // By default all three sewer types are accepted; callers can narrow the selection by
            // assigning a smaller array.
            SewerTypes = new[] {HeSewerType.Combined, HeSewerType.Sanitary, HeSewerType.Storm};
        }

        #endregion

        #region Properties

        public IFogField TypeField { get; set; }

        public HeSewerType[] SewerTypes { get; set; }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// A null or empty query geometry gives an empty result. Otherwise TypeField, IdField and
        /// TargetElement are all dereferenced, so they must be set before the call.
        /// </summary>
        public override IFogManualAssignmentNames GetSelectedRows(IGeometry queryGeometry, CursorOptions options) {
            var rowNames = new FogManualAssignmentNames();
            if (!GeometryUtils.IsNullOrEmpty(queryGeometry)) {
                queryGeometry = GeometryUtils.Project(GeometryUtils.CreateCopy(queryGeometry), TargetElement.ESRISpatialReference);
                string fields = FOGCursor.MakeFieldsList(TargetElement, true, true, IdField.InternalName, TypeField.InternalName);
                // Duplicates are dropped before each enum is cast to its integer value, so the
                // default array yields three distinct numbers for the condition on the type field.
                string where = FogQueryConstructor.NumericFieldInList(TypeField.ESRIName, SewerTypes.Distinct().Select(sewerType => (int) sewerType));
                IQueryFilter filter = GdbUtils.CreateSpatialFilter(queryGeometry, TargetElement.ESRIFeatureClass);
                filter.SubFields = fields;
                filter.WhereClause = where;
                using (var cursor = FOGCursor.MakeSearchCursor(TargetElement.ESRIFeatureClass, filter, true)) {
                    foreach (IFeature feature in cursor.Features) {
                        string id = (string) GdbUtils.GetRowValue(feature, IdField.ESRIIndex);
                        if (!string.IsNullOrEmpty(id)) {
                            var description = new SimplifiedRowNameWithGeometry(feature.OID, id) {Geometry = feature.ShapeCopy};
                            rowNames.Add(description);
                        } else {
                            // A feature with an empty id is left out, but the flag lets the caller
                            // report that some features were ignored.
                            rowNames.WereEmptyNamesFoundAndIgnored = true;
                        }
                    }
                }
                CommonUtils.ReleaseComObjects(filter);
            }
            return rowNames;
        }

        #endregion //Methods
    }
}
