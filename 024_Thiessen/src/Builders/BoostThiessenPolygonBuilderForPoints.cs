using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using ThiessenGeometry;

namespace Thiessen
{
    /// <summary>
    /// Splits a working area into the Thiessen polygons of points: every place of the area
    /// belongs to the polygon of the nearest point.
    /// </summary>
    public class BoostThiessenPolygonBuilderForPoints
    {
        private readonly MultiPolygon m_workingArea;
        private readonly List<IThiessenPoint> m_points;
        private readonly double m_diagramScale;

        /// <param name="workingArea">The area to split.</param>
        /// <param name="points">The points; points with one ParentId share one polygon.</param>
        /// <param name="diagramScale">Point coordinates are rounded to 1 / diagramScale.</param>
        public BoostThiessenPolygonBuilderForPoints(IEnginePolygon workingArea, IEnumerable<IThiessenPoint> points, double diagramScale)
        {
            m_workingArea = ThiessenDiagramGeometry.GetInternalShape(workingArea);
            m_points = points.ToList();
            m_diagramScale = diagramScale;
        }

        public IThiessenResultPolygonsCollection BuildPolygons()
        {
            var sites = new List<FortuneVector>();
            var places = new HashSet<Coordinate>();
            foreach (IThiessenPoint point in m_points)
            {
                var site = new FortuneVector(
                    ThiessenDiagramGeometry.ToDiagramGrid(point.Point.X, m_diagramScale),
                    ThiessenDiagramGeometry.ToDiagramGrid(point.Point.Y, m_diagramScale))
                {
                    OwnerOid = point.ParentId
                };

                // Of points on one place of the grid the first one is kept.
                if (places.Add(new Coordinate(site.X, site.Y)))
                {
                    sites.Add(site);
                }
            }

            var result = new ThiessenResultPolygonsCollection();
            // A working area without extent (gauges in one row, nothing else) comes as no shape.
            if (sites.Count == 0 || m_workingArea == null || m_workingArea.IsEmpty)
            {
                return result;
            }

            foreach (var polygon in ThiessenDiagramGeometry.BuildOwnerPolygons(sites, m_workingArea, null, null, null))
            {
                result.Add(polygon.Key, new GeoApiPolygon { InternalShape = ThiessenDiagramGeometry.ToMultiPolygon(polygon.Value) });
            }

            return result;
        }
    }
}
