/*
 * Wraps a distance measurer and a geometry sampler, and configures both from its own properties on
 * first use. The first call to ConstructRepresentationGeometry or GetDistanceToConnectionPoint
 * validates the settings. It then copies MaxDistance, RelativePosition and the representation
 * point feature class into the measurer and sampler. Later calls delegate directly, so property
 * changes made after that first call never reach the measurer or sampler.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal class HeCatchmentProximityStrategy
    {
        private bool m_isInitialized;

        public double MaxDistance { get; set; }

        public IFeatureLayer RepresentationPointClass { get; set; }

        public FeatureRelativePosition RelativePosition { get; set; }

        public HeCatchmentDistanceMeasurer Measurer { get; set; }

        public He7CatchmentGeometrySampler GeometrySampler { get; set; }

        private void Initialize()
        {
            m_isInitialized = true;
            Validate();

            Measurer.MaxDistance = MaxDistance;
            Measurer.RelativePosition = RelativePosition;

            // A null layer leaves the sampler with a null feature class rather than failing.
            GeometrySampler.RepresentationPointClass = RepresentationPointClass?.FeatureClass;
            GeometrySampler.RelativePosition = RelativePosition;
        }

        private void Validate()
        {
            // Zero is accepted; only negative values are rejected.
            if (MaxDistance < 0)
            {
                throw new InvalidOperationException(@"Max distance is not specified");
            }
            if (Measurer == null)
            {
                throw new InvalidOperationException(@"Measurer is not specified");
            }
            if (GeometrySampler == null)
            {
                throw new InvalidOperationException(@"GeometrySampler is not specified");
            }
        }

        public IGeometry ConstructRepresentationGeometry(IGeometry catchmentGeometryForConnectionPoint)
        {
            if (!m_isInitialized)
            {
                Initialize();
            }

            return GeometrySampler.ConstructRepresentationGeometry(catchmentGeometryForConnectionPoint);
        }

        public double GetDistanceToConnectionPoint(IGeometry catchmentGeometryForConnectionPoint, IPolyline conPointGeometry)
        {
            if (!m_isInitialized)
            {
                Initialize();
            }

            return Measurer.GetDistanceToConnectionPoint(catchmentGeometryForConnectionPoint, conPointGeometry);
        }
    }
}
