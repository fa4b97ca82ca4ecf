using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Extension.Network
{
    /// <summary>
    /// A new pipe being drawn: the chain of segments from its start manhole to its end manhole;
    /// the pipe constructor creates a feature from its polyline.
    /// </summary>
    public class PipeToCreate : IPipeToCreate, IPipeToCreateEdit
    {
        private readonly List<ISegment> m_segments = new List<ISegment>();

        public void AddSegment(ISegment segment)
        {
            m_segments.Add(segment);
        }

        public int SegmentsCount
        {
            get { return m_segments.Count; }
        }

        public void RemoveLast()
        {
            if (m_segments.Count > 0)
            {
                m_segments.RemoveAt(m_segments.Count - 1);
            }
        }

        /// <summary>
        /// The end point of the last segment, as a copy the caller may change.
        /// </summary>
        public IPoint GetLastPointCopy()
        {
            if (m_segments.Count == 0)
            {
                return null;
            }
            return (IPoint)((IClone)m_segments[m_segments.Count - 1].ToPoint).Clone();
        }

        /// <summary>
        /// Moves the end point of the last segment, so the pipe follows the cursor.
        /// </summary>
        public void ChangeLastPoint(IPoint toPoint)
        {
            if (m_segments.Count > 0)
            {
                m_segments[m_segments.Count - 1].ToPoint = toPoint;
            }
        }

        public IPolyline AsPolyline()
        {
            IPolyline polyline = new PolylineClass();
            var segments = (ISegmentCollection)polyline;
            object missing = System.Type.Missing;
            foreach (ISegment segment in m_segments)
            {
                segments.AddSegment((ISegment)((IClone)segment).Clone(), ref missing, ref missing);
            }
            if (m_segments.Count > 0)
            {
                polyline.SpatialReference = m_segments[0].SpatialReference;
            }
            return polyline;
        }
    }
}
