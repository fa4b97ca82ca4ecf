/*
 * Gathers the data needed to place a stormwater treatment for one catchment: a construction point,
 * the assigned pipe and a new unique name. Initialize must run first, because it stores the
 * structure and catchment id that the catchment query and the naming rely on, and it fills the
 * public properties. Validate then compares the construction point with any stormwater treatment
 * already stored under the catchment id. If the two nearly coincide, it raises an ignorable
 * validation exception.
 */
namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    using System;

    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.Controls;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.Structure;

    internal class InflowLimitationConstructorContext
    {
        private IFogStructure Structure { get; set; }

        private string CatchmentId { get; set; }

        public string PipeId { get; private set; }

        public IPoint ConstructionPoint { get; private set; }

        public string StormwaterTreatmentName { get; private set; }

        public void Initialize(IFogStructure structure, SingleInflowLimitationConstructorParameters parameters)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Both values must be stored before the two helpers run, because both helpers read
            // them.
            this.Structure = structure;
            this.CatchmentId = parameters.Catchment.AreaId;
            
            this.SetConstructionPointAndPipe();
            this.CreateStormwaterTreatmentName();
        }
        
        public void Validate()
        {
            // Uses the tolerance of the construction point's spatial reference; a zero tolerance
            // falls back to the FOG tolerance so the distance check still has a usable threshold.
            var tolerance = GeometryUtils.GetSpatialReferenceTolerance(this.ConstructionPoint.SpatialReference);
            if (Math.Abs(tolerance) < double.Epsilon)
            {
                tolerance = GeometryUtils.GetFogTolerance(this.ConstructionPoint.SpatialReference);
            }

            var stormTreatmentPoint = (this.Structure["StormwaterTreatment"].GetRow(this.CatchmentId) as IFeature)?.Shape as IPoint;

            // Points closer than twice the tolerance count as the same place, e.g. a tolerance of
            // 0.001 flags distances under 0.002, which marks the limitation as possibly already
            // created for this catchment.
            if (GeometryUtils.GetDistanceBetweenTwoPoints(this.ConstructionPoint, stormTreatmentPoint) < 2 * tolerance)
            {
                throw new FogValidationIgnorableException(string.Format(Resources.LIMITATION_IS_POSSIBLY_CREATED_TEMPLATE, this.CatchmentId));
            }
        }

        private void SetConstructionPointAndPipe()
        {
            var catchmentLayer = this.Structure["Catchment"];

            // Filters the catchment layer on CatchmentID equal to this catchment's id.
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldEquals(catchmentLayer, "CatchmentID", this.CatchmentId));
            using (var cursor = FOGCursor.MakeSearchCursor(catchmentLayer.ESRIFeatureClass, queryFilter, true))
            {
                // Only the first matching feature is used because the loop returns after it;
                // leaving the loop means no feature matched.
                foreach (var features in cursor.Features)
                {
                    var polygon = features.Shape as IPolygon;
                    if (GeometryUtils.IsNullOrEmpty(polygon) || GeometryUtils.IsEmptyArea(polygon))
                    {
                        throw new Exception(string.Format("Catchment '{0}' has empty area", this.CatchmentId));
                    }

                    // The polygon's label point lies inside the area and is projected into the
                    // Manhole layer's spatial reference, which becomes the construction point.
                    var point = GeometryUtils.CopyAndProject(((IArea)polygon).LabelPoint, this.Structure["Manhole"].ESRISpatialReference);
                    if (GeometryUtils.IsNullOrEmpty(point))
                    {
                        throw new Exception(string.Format("Can't get centroid for '{0}'", this.CatchmentId));
                    }

                    this.ConstructionPoint = point;

                    // StormInletID is taken as the pipe id; an empty value means the catchment has
                    // no pipe to attach the limitation to.
                    this.PipeId = catchmentLayer.GetRowValue<string>(features, "StormInletID");

                    if (string.IsNullOrEmpty(this.PipeId))
                    {
                        throw new FogValidationException(string.Format("Catchment {0} is not assigned to a pipe", this.CatchmentId));
                    }

                    return;
                }
            }

            throw new Exception(string.Format("Catchment '{0}' is not found", this.CatchmentId));
        }

        private void CreateStormwaterTreatmentName()
        {
            var pipeId = this.CatchmentId;

            var namingStrategy = this.Structure.NamingPolitics.CreateSingleItemNamingStrategy(this.Structure["StormwaterTreatment"]);
            // The catchment id seeds the naming strategy of the StormwaterTreatment layer, which
            // returns the next id derived from it.
            this.StormwaterTreatmentName = namingStrategy.GetNextUniqueId(pipeId);
        }
    }
}
