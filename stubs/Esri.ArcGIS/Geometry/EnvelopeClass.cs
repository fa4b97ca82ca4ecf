// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (EnvelopeClass).
using System;
using System.Collections.Generic;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>An axis-parallel rectangle.</summary>
    public class EnvelopeClass : GeometryBase, IEnvelope, IArea
    {
        private double m_xMin = double.NaN, m_yMin = double.NaN, m_xMax = double.NaN, m_yMax = double.NaN;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryEnvelope;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry2Dimension;
        public override bool IsEmpty => double.IsNaN(m_xMin) || double.IsNaN(m_yMin) || double.IsNaN(m_xMax) || double.IsNaN(m_yMax);

        public double XMin { get => m_xMin; set => m_xMin = value; }
        public double YMin { get => m_yMin; set => m_yMin = value; }
        public double XMax { get => m_xMax; set => m_xMax = value; }
        public double YMax { get => m_yMax; set => m_yMax = value; }
        public double ZMin { get; set; } = double.NaN;
        public double ZMax { get; set; } = double.NaN;

        public double Width
        {
            get => IsEmpty ? 0 : m_xMax - m_xMin;
            set { double c = (m_xMin + m_xMax) / 2; m_xMin = c - value / 2; m_xMax = c + value / 2; }
        }

        public double Height
        {
            get => IsEmpty ? 0 : m_yMax - m_yMin;
            set { double c = (m_yMin + m_yMax) / 2; m_yMin = c - value / 2; m_yMax = c + value / 2; }
        }

        public IPoint LowerLeft { get => PointClass.At(m_xMin, m_yMin, m_spatialReference); set { m_xMin = value.X; m_yMin = value.Y; } }
        public IPoint LowerRight { get => PointClass.At(m_xMax, m_yMin, m_spatialReference); set { m_xMax = value.X; m_yMin = value.Y; } }
        public IPoint UpperLeft { get => PointClass.At(m_xMin, m_yMax, m_spatialReference); set { m_xMin = value.X; m_yMax = value.Y; } }
        public IPoint UpperRight { get => PointClass.At(m_xMax, m_yMax, m_spatialReference); set { m_xMax = value.X; m_yMax = value.Y; } }

        public override void SetEmpty()
        {
            m_xMin = m_yMin = m_xMax = m_yMax = double.NaN;
        }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            m_xMin = Math.Min(XMin, XMax);
            m_xMax = Math.Max(XMin, XMax);
            m_yMin = Math.Min(YMin, YMax);
            m_yMax = Math.Max(YMin, YMax);
        }

        public void QueryCoords(out double XMin, out double YMin, out double XMax, out double YMax)
        {
            XMin = m_xMin;
            YMin = m_yMin;
            XMax = m_xMax;
            YMax = m_yMax;
        }

        public void Expand(double dx, double dy, bool asRatio)
        {
            if (IsEmpty) return;
            if (asRatio)
            {
                Width = Width * dx;
                Height = Height * dy;
            }
            else
            {
                m_xMin -= dx;
                m_xMax += dx;
                m_yMin -= dy;
                m_yMax += dy;
            }
        }

        public void Offset(double X, double Y)
        {
            m_xMin += X;
            m_xMax += X;
            m_yMin += Y;
            m_yMax += Y;
        }

        public void Union(IEnvelope inEnvelope)
        {
            if (inEnvelope == null || inEnvelope.IsEmpty) return;
            if (IsEmpty)
            {
                PutCoords(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax);
                if (m_spatialReference == null) m_spatialReference = inEnvelope.SpatialReference;
                return;
            }
            PutCoords(Math.Min(m_xMin, inEnvelope.XMin), Math.Min(m_yMin, inEnvelope.YMin), Math.Max(m_xMax, inEnvelope.XMax), Math.Max(m_yMax, inEnvelope.YMax));
        }

        public void Intersect(IEnvelope inEnvelope)
        {
            if (IsEmpty || inEnvelope == null || inEnvelope.IsEmpty)
            {
                SetEmpty();
                return;
            }
            double xMin = Math.Max(m_xMin, inEnvelope.XMin), yMin = Math.Max(m_yMin, inEnvelope.YMin);
            double xMax = Math.Min(m_xMax, inEnvelope.XMax), yMax = Math.Min(m_yMax, inEnvelope.YMax);
            if (xMin > xMax || yMin > yMax) SetEmpty();
            else PutCoords(xMin, yMin, xMax, yMax);
        }

        public void CenterAt(IPoint p)
        {
            double w = Width, h = Height;
            PutCoords(p.X - w / 2, p.Y - h / 2, p.X + w / 2, p.Y + h / 2);
        }

        public double Area => Width * Height;

        public IPoint Centroid => PointClass.At((m_xMin + m_xMax) / 2, (m_yMin + m_yMax) / 2, m_spatialReference);

        public IPoint LabelPoint => Centroid;

        public void QueryCentroid(IPoint Center)
        {
            Center.PutCoords((m_xMin + m_xMax) / 2, (m_yMin + m_yMax) / 2);
        }

        public void QueryLabelPoint(IPoint LabelPoint)
        {
            QueryCentroid(LabelPoint);
        }

        public override IEnvelope Envelope => (IEnvelope)Clone();

        public override void QueryEnvelope(IEnvelope outEnvelope)
        {
            outEnvelope.SpatialReference = m_spatialReference;
            if (IsEmpty) outEnvelope.SetEmpty();
            else outEnvelope.PutCoords(m_xMin, m_yMin, m_xMax, m_yMax);
        }

        internal override IEnumerable<PointClass> AllVertices()
        {
            if (IsEmpty) yield break;
            // Transformations move the corners; they are written back afterwards.
            var lowerLeft = PointClass.At(m_xMin, m_yMin);
            var upperRight = PointClass.At(m_xMax, m_yMax);
            yield return lowerLeft;
            yield return upperRight;
            PutCoords(lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y);
        }

        internal override Nts.Geometry ToNts()
        {
            if (IsEmpty) return NtsBridge.Factory.CreatePolygon();
            return NtsBridge.Factory.ToGeometry(new Nts.Envelope(m_xMin, m_xMax, m_yMin, m_yMax));
        }

        protected override GeometryBase CreateEmptyCopy() => new EnvelopeClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var e = (EnvelopeClass)target;
            e.m_xMin = m_xMin;
            e.m_yMin = m_yMin;
            e.m_xMax = m_xMax;
            e.m_yMax = m_yMax;
            e.ZMin = ZMin;
            e.ZMax = ZMax;
        }
    }
}
