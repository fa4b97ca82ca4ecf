// Stands in for the ArcObjects library ESRI.ArcGIS.Display (DisplayTransformationClass).
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>Maps between device pixels (y down) and map coordinates for a window of a given size.</summary>
    public class DisplayTransformationClass : IDisplayTransformation
    {
        private IEnvelope m_visibleBounds = new EnvelopeClass();

        public ISpatialReference SpatialReference { get; set; }
        public IEnvelope Bounds { get; set; } = new EnvelopeClass();
        public double Resolution { get; set; } = 96;
        /// <summary>
        /// A plain value here: setting it does not zoom the visible bounds, and it does not follow
        /// them, where ArcObjects derives it from the extent and zooms when it is set.
        /// </summary>
        public double ScaleRatio { get; set; }
        public ESRI.ArcGIS.Geometry.esriUnits Units { get; set; } = ESRI.ArcGIS.Geometry.esriUnits.esriMeters;

        /// <summary>The device size in pixels.</summary>
        public int DeviceWidth { get; set; } = 800;
        public int DeviceHeight { get; set; } = 600;

        public IEnvelope VisibleBounds
        {
            get { return m_visibleBounds; }
            set { m_visibleBounds = (IEnvelope)((ESRI.ArcGIS.esriSystem.IClone)value).Clone(); }
        }

        /// <summary>The visible bounds widened to the device's aspect ratio.</summary>
        public IEnvelope FittedBounds
        {
            get
            {
                var fitted = (IEnvelope)((ESRI.ArcGIS.esriSystem.IClone)m_visibleBounds).Clone();
                if (fitted.IsEmpty) return fitted;
                double scale = UnitsPerPixel;
                fitted.Width = DeviceWidth * scale;
                fitted.Height = DeviceHeight * scale;
                fitted.SpatialReference = SpatialReference;
                return fitted;
            }
        }

        private double UnitsPerPixel
        {
            get
            {
                if (m_visibleBounds.IsEmpty || DeviceWidth <= 0 || DeviceHeight <= 0) return 1;
                return Math.Max(m_visibleBounds.Width / DeviceWidth, m_visibleBounds.Height / DeviceHeight);
            }
        }

        public IPoint ToMapPoint(int X, int Y)
        {
            var fitted = FittedBounds;
            double scale = UnitsPerPixel;
            double left = fitted.IsEmpty ? 0 : fitted.XMin, top = fitted.IsEmpty ? 0 : fitted.YMax;
            var point = new PointClass();
            point.PutCoords(left + X * scale, top - Y * scale);
            point.SpatialReference = SpatialReference;
            return point;
        }

        public void FromMapPoint(IPoint mapPoint, out int X, out int Y)
        {
            var fitted = FittedBounds;
            double scale = UnitsPerPixel;
            double left = fitted.IsEmpty ? 0 : fitted.XMin, top = fitted.IsEmpty ? 0 : fitted.YMax;
            X = (int)Math.Round((mapPoint.X - left) / scale);
            Y = (int)Math.Round((top - mapPoint.Y) / scale);
        }

        public double ToPoints(double dist)
        {
            return dist / UnitsPerPixel * 72.0 / Resolution;
        }

        public double FromPoints(double dist)
        {
            return dist * Resolution / 72.0 * UnitsPerPixel;
        }
    }
}
