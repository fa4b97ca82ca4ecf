/*
 * Collects the features of a target element's layer that intersect a query geometry and returns
 * them as OID and name pairs, with each name read from the id field. GetSelectedRows returns an
 * empty result for a null or empty geometry, and also for a missing or invalid layer unless
 * CursorOptions.All is passed. Otherwise it builds a spatial filter limited to a field list that
 * includes the id field and walks a search cursor over the layer. Features whose name is empty are
 * dropped, but the result is flagged so callers can tell. TargetElement and IdField must both be
 * set before the call, because both are dereferenced without checks.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.Catchment.Assignment.Manual
{
    /// <summary>
    /// A class which can be used to query and get assignable items
    /// </summary>
    public class FogAssignEntityCollector
    {
        /// <summary>
        /// Element to retrieve assignable items from
        /// </summary>
        public IFogElement TargetElement { get; set; }

        /// <summary>
        /// The id fields containing unique values (as text)
        /// </summary>
        public IFogField IdField { get; set; }

        public virtual IFogManualAssignmentNames GetSelectedRows(IGeometry queryGeometry, CursorOptions options)
        {
            if (queryGeometry.IsNullOrEmpty())
            {
                return new FogManualAssignmentNames();
            }
            IFeatureLayer featureLayer = TargetElement.ESRIFeatureLayer;
            // With CursorOptions.All the layer check is skipped, so a missing layer then fails at
            // the FeatureClass access.
            if (options != CursorOptions.All && !CanBeUsedInAssignment(featureLayer))
            {
                return new FogManualAssignmentNames();
            }

            var assignNames = new FogManualAssignmentNames();

            IFeatureClass featureClass = featureLayer.FeatureClass;
            // queryGeometry is reassigned here, so the ReleaseComObjects call at the end receives
            // the result of CreateCopy().Project rather than the argument the caller passed in.
            queryGeometry = queryGeometry.CreateCopy().Project(featureClass);
            // The id field is named in the list so that GetRowValue below can read it from each
            // returned feature.
            string fields = FOGCursor.MakeFieldsList(TargetElement, true, true, IdField.InternalName);
            const string whereClause = "";
            IQueryFilter queryFilter = GdbUtils.CreateSpatialFilter(queryGeometry, featureClass);
            queryFilter.SubFields = fields;
            queryFilter.WhereClause = whereClause;
            using (FOGCursor featureCursor = FOGCursor.MakeSearchCursor(
                featureLayer, queryFilter, true, options))
            {
                // Each feature with a non-empty name becomes one SimplifiedRowName; for example, a
                // feature with OID 12 and id value "A7" yields the pair (12, "A7").
                foreach (IFeature feature in featureCursor.Features)
                {
                    string name =
                        TargetElement.GetRowValue<string>(feature, IdField.InternalName);
                    // Null and empty names are treated alike: neither is assignable.
                    if (!string.IsNullOrEmpty(name))
                    {
                        var row = new SimplifiedRowName(
                            feature.OID, name);
                        assignNames.Add(row);
                    }
                    else
                    {
                        //ignore empty names
                        assignNames.WereEmptyNamesFoundAndIgnored = true;
                    }
                }
            }

            // Released only after the using block has disposed the cursor that was built from this
            // filter.
            CommonUtils.ReleaseComObjects(queryFilter, queryGeometry);
            return assignNames;
        }

        /// <summary>
        /// A layer is usable only when it is non-null and reports Valid; the same rule appears in
        /// ManualAssignmentStrategy.
        /// </summary>
        protected bool CanBeUsedInAssignment(IFeatureLayer featureLayer)
        {
            if (featureLayer == null)
            {
                return false;
            }
            return featureLayer.Valid;
        }
    }
}
