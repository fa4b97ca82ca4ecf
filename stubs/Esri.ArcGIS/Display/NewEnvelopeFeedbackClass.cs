// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewEnvelopeFeedbackClass).
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A rectangle from the first corner to where the pointer is.</summary>
    public class NewEnvelopeFeedbackClass : FeedbackBase, INewEnvelopeFeedback
    {
        private IPoint m_start;

        public esriEnvelopeConstraints Constraint { get; set; }

        public void Start(IPoint Point)
        {
            m_start = Point;
        }

        public IEnvelope Stop()
        {
            if (m_start == null) return null;
            var end = Current ?? m_start;
            double width = end.X - m_start.X, height = end.Y - m_start.Y;
            // Only the square constraint reshapes the result here; esriEnvelopeConstraintsAspect
            // is handled like None, though ArcObjects holds the rectangle to an aspect ratio.
            if (Constraint == esriEnvelopeConstraints.esriEnvelopeConstraintsSquare)
            {
                double side = Math.Max(Math.Abs(width), Math.Abs(height));
                width = Math.Sign(width == 0 ? 1 : width) * side;
                height = Math.Sign(height == 0 ? 1 : height) * side;
            }
            var envelope = new EnvelopeClass { SpatialReference = m_start.SpatialReference };
            envelope.PutCoords(m_start.X, m_start.Y, m_start.X + width, m_start.Y + height);
            m_start = null;
            return envelope;
        }
    }
}
