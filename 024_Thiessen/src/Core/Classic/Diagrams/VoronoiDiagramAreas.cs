using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using Thiessen.CommonCore;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Core.Classic.Diagrams
{
    /// <summary>
    /// The area of one site of a Voronoi diagram.
    /// </summary>
    public class VoronoiDiagramArea
    {
        public VoronoiDiagramArea(FortuneVector owner, IList<Vector> diagramPoints)
        {
            Owner = owner;
            DiagramPoints = diagramPoints;
        }

        public FortuneVector Owner { get; }

        /// <summary>
        /// The vertices of the area as a closed ring.
        /// </summary>
        public IList<Vector> DiagramPoints { get; }
    }

    /// <summary>
    /// The areas of a Voronoi diagram by the site that owns them.
    /// </summary>
    public class VoronoiDiagramAreas
    {
        private readonly Dictionary<FortuneVector, VoronoiDiagramArea> m_areas = new Dictionary<FortuneVector, VoronoiDiagramArea>();

        public int Count
        {
            get { return m_areas.Count; }
        }

        public VoronoiDiagramArea this[FortuneVector owner]
        {
            get { return m_areas[owner]; }
        }

        public IEnumerable<VoronoiDiagramArea> Areas
        {
            get { return m_areas.Values; }
        }

        public bool ContainsOwner(FortuneVector owner)
        {
            return m_areas.ContainsKey(owner);
        }

        /// <summary>
        /// Builds the diagram of the sites within the given rectangle. Sites must lie on distinct
        /// places; of sites on one place only one gets an area.
        /// </summary>
        public static VoronoiDiagramAreas Build(IList<FortuneVector> sites, double xMin, double yMin, double xMax, double yMax)
        {
            var result = new VoronoiDiagramAreas();
            var factory = new GeometryFactory();
            var clip = new Envelope(xMin, xMax, yMin, yMax);

            if (sites.Count == 1)
            {
                // One site owns the whole rectangle.
                result.m_areas[sites[0]] = new VoronoiDiagramArea(sites[0], new List<Vector>
                {
                    new Vector(xMin, yMin), new Vector(xMin, yMax), new Vector(xMax, yMax), new Vector(xMax, yMin), new Vector(xMin, yMin)
                });
                return result;
            }

            var siteByCoordinate = new Dictionary<Coordinate, FortuneVector>();
            foreach (FortuneVector site in sites)
            {
                var coordinate = new Coordinate(site.X, site.Y);
                if (!siteByCoordinate.ContainsKey(coordinate))
                {
                    siteByCoordinate.Add(coordinate, site);
                }
            }

            var builder = new VoronoiDiagramBuilder();
            builder.SetSites(siteByCoordinate.Keys.ToList());
            builder.ClipEnvelope = clip;
            Geometry diagram = builder.GetDiagram(factory);

            for (int i = 0; i < diagram.NumGeometries; i++)
            {
                var cell = (Polygon)diagram.GetGeometryN(i);
                var siteCoordinate = (Coordinate)cell.UserData;
                if (!siteByCoordinate.TryGetValue(new Coordinate(siteCoordinate.X, siteCoordinate.Y), out FortuneVector owner))
                {
                    continue;
                }

                result.m_areas[owner] = new VoronoiDiagramArea(owner,
                    cell.ExteriorRing.Coordinates.Select(c => new Vector(c.X, c.Y)).ToList());
            }

            return result;
        }
    }
}
