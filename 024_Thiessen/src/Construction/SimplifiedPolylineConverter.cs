using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Construction
{

    /// <summary>
    /// Contains members to convert or repackage line-crossers.
    /// </summary>
    internal class SimplifiedPolylineConverter
    {
        private static SimplifiedPolylineConverter m_instance;
        private SimplifiedPolylineConverter() { }

        /// <summary>
        /// Returns a default static instance of <c>SimplifiedPolylineConverter</c>.
        /// </summary>
        public static SimplifiedPolylineConverter Default
        {
            // Created on first access and reused for every later call.
            get { return m_instance ?? (m_instance = new SimplifiedPolylineConverter()); }
        }

        /// <summary>
        /// Packages the engine polyline into a simplified polyline.
        /// </summary>
        /// <param name="polyline">The engine polyline.</param>
        /// <returns>A simplified polyline.</returns>
        public SimplifiedPolyline ConvertToSimplifiedPolyline(IEnginePolyline polyline)
        {
            // The extent is copied from the engine polyline rather than recomputed from the
            // segments.
            SimplifiedPolyline simplifiedPolyline = new SimplifiedPolyline { PolylineExtent = polyline.ShapeExtent };

            // Every segment is appended in the order ToSegments yields it, with no filtering, so
            // zero-length or repeated segments are kept.
            foreach (GeometryLine seg in GetPolylineAsLineSegments(polyline))
            {
                simplifiedPolyline.Segments.Add(seg);
            }

            return simplifiedPolyline;
        }

        /// <summary>
        /// Gets a polyline engine as a set of line segments.
        /// </summary>
        /// <param name="polyline">The engine polyline.</param>
        /// <returns>A set of line segments.</returns>
        private IEnumerable<GeometryLine> GetPolylineAsLineSegments(IEnginePolyline polyline)
        {
            // Select is lazy, so each segment is converted only as the caller enumerates.
            return polyline.ToSegments().Select(GetSegmentLine);
        }

        /// <summary>
        /// Returns the line representation of this segment.
        /// </summary>
        private GeometryLine GetSegmentLine(IEngineSegment segment)
        {
            // Only X and Y of each end point are carried over, so any other coordinate values on
            // the engine segment are dropped.
            return new GeometryLine(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y);
        }
    }
}
