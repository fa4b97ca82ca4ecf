using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Thiessen.Topology;
using Thiessen.Utilities;
using ThiessenGeometry;

namespace Thiessen
{
    /// <summary>
    /// Splits a catchment polygon into the Thiessen polygons of lines: every place of the
    /// catchment belongs to the polygon of the nearest line. Each line is approximated by sites
    /// along its segments; the areas of the sites of one line oid are united.
    /// </summary>
    public class ThiessenPolygonBuilderForLines
    {
        /// <summary>
        /// The sites of a line are at most the extent's diagonal divided by this number apart.
        /// </summary>
        private const int SitesAlongExtent = 200;

        private static readonly GeometryFactory Factory = new GeometryFactory();

        private readonly MultiPolygon m_catchment;
        private readonly List<InputLine> m_inputLines;
        private readonly ExtendedThiessenForLineConstructionOptions m_options;
        private readonly Dictionary<int, List<LineString>> m_clippedLinesByOid = new Dictionary<int, List<LineString>>();

        public ThiessenPolygonBuilderForLines(IEnginePolygon catchmentPolygon, IEnumerable<InputLine> inputLines,
            ExtendedThiessenForLineConstructionOptions options)
        {
            m_catchment = ThiessenDiagramGeometry.GetInternalShape(catchmentPolygon);
            m_inputLines = inputLines.ToList();
            m_options = options ?? throw new ArgumentNullException(nameof(options));
            ExcludedOids = new HashSet<int>();
        }

        /// <summary>
        /// Oids of the input lines that have no part of at least Tolerance length inside the
        /// catchment and so get no polygon.
        /// </summary>
        public HashSet<int> ExcludedOids { get; private set; }

        /// <summary>
        /// The polygons of the last build or generalisation.
        /// </summary>
        public IThiessenResultPolygonsCollection PolygonCollection { get; private set; }

        /// <summary>
        /// The sites that stand for each line part in the diagram.
        /// </summary>
        public IList<ThiessenLineApproximationGeometries> LineApproximations { get; private set; }

        public IThiessenResultPolygonsCollection BuildPolygons()
        {
            ClipInputLines();

            var result = new ThiessenResultPolygonsCollection();
            if (m_clippedLinesByOid.Count == 0)
            {
                PolygonCollection = result;
                return result;
            }

            if (m_clippedLinesByOid.Count == 1)
            {
                // A single line owns the whole catchment.
                result.Add(m_clippedLinesByOid.Keys.First(), new GeoApiPolygon { InternalShape = m_catchment });
                PolygonCollection = result;
                return result;
            }

            LineApproximations = ApproximateLines(FindCrossingPoints());
            List<FortuneVector> sites = CollectSites(LineApproximations);
            foreach (var polygon in ThiessenDiagramGeometry.BuildOwnerPolygons(sites, m_catchment,
                         m_options.ProgressDialogManager, m_options.AuxiliaryProgressBar, m_options.ProgressTemplateMessage))
            {
                result.Add(polygon.Key, new GeoApiPolygon { InternalShape = ThiessenDiagramGeometry.ToMultiPolygon(polygon.Value) });
            }

            PolygonCollection = result;
            return result;
        }

        /// <summary>
        /// Parts of a polygon that don't reach its own line are split off and joined to the
        /// neighbouring polygon with which they share the longest border; a part without a
        /// neighbour becomes an unassigned polygon.
        /// </summary>
        public void GeneralizeWithRespliting()
        {
            if (PolygonCollection == null)
            {
                throw new InvalidOperationException("The polygons are not built");
            }

            var built = (ThiessenResultPolygonsCollection)PolygonCollection;
            var shapes = built.Oids.ToDictionary(oid => oid, oid => (Geometry)((GeoApiPolygon)built[oid].Shape).InternalShape);
            var splitParts = new List<Geometry>();

            foreach (int oid in shapes.Keys.ToList())
            {
                Geometry lines = Factory.CreateMultiLineString(m_clippedLinesByOid[oid].ToArray());
                var own = new List<Geometry>();
                for (int i = 0; i < shapes[oid].NumGeometries; i++)
                {
                    Geometry part = shapes[oid].GetGeometryN(i);
                    if (part.Distance(lines) <= m_options.Tolerance)
                    {
                        own.Add(part);
                    }
                    else
                    {
                        splitParts.Add(part);
                    }
                }

                shapes[oid] = own.Count == 0 ? Factory.CreateMultiPolygon() : CascadedPolygonUnion.Union(own);
            }

            var result = new ThiessenResultPolygonsCollection();
            // Larger parts are joined first, so smaller ones can border on them.
            foreach (Geometry part in splitParts.OrderByDescending(p => p.Area))
            {
                m_options.ProgressDialogManager?.ValidateCanceled();
                Geometry border = part.Boundary;
                int bestOid = 0;
                double bestLength = 0;
                foreach (var shape in shapes)
                {
                    double length = border.Intersection(shape.Value.Buffer(m_options.Tolerance)).Length;
                    if (length > bestLength)
                    {
                        bestLength = length;
                        bestOid = shape.Key;
                    }
                }

                if (bestLength > m_options.Tolerance)
                {
                    shapes[bestOid] = shapes[bestOid].Union(part);
                }
                else
                {
                    result.AddUnassigned(new GeoApiPolygon { InternalShape = ThiessenDiagramGeometry.ToMultiPolygon(part) });
                }
            }

            foreach (int oid in built.Oids)
            {
                if (!shapes[oid].IsEmpty)
                {
                    result.Add(oid, new GeoApiPolygon { InternalShape = ThiessenDiagramGeometry.ToMultiPolygon(shapes[oid]) });
                }
            }

            PolygonCollection = result;
        }

        /// <summary>
        /// Keeps the parts of each line inside the catchment that are at least Tolerance long.
        /// </summary>
        private void ClipInputLines()
        {
            m_clippedLinesByOid.Clear();
            ExcludedOids = new HashSet<int>();
            foreach (InputLine inputLine in m_inputLines)
            {
                LineString line = ((GeoApiPolyline)inputLine.Shape).InternalShape;
                Geometry clipped = line.Intersection(m_catchment);
                for (int i = 0; i < clipped.NumGeometries; i++)
                {
                    if (clipped.GetGeometryN(i) is LineString part && part.Length >= m_options.Tolerance)
                    {
                        if (!m_clippedLinesByOid.TryGetValue(inputLine.Oid, out List<LineString> parts))
                        {
                            m_clippedLinesByOid[inputLine.Oid] = parts = new List<LineString>();
                        }

                        parts.Add(part);
                    }
                }
            }

            foreach (InputLine inputLine in m_inputLines)
            {
                if (!m_clippedLinesByOid.ContainsKey(inputLine.Oid))
                {
                    ExcludedOids.Add(inputLine.Oid);
                }
            }
        }

        /// <summary>
        /// The places where lines of different oids meet; no site is put there, since it would be
        /// as near to one line as to the other.
        /// </summary>
        private List<IEnginePoint> FindCrossingPoints()
        {
            var locator = new ThiessenLinesIntersectionLocator { Tolerance = m_options.Tolerance };
            var lines = m_clippedLinesByOid
                .SelectMany(l => l.Value.Select(part => new ClippedLine(l.Key, part)))
                .ToList();
            var crossings = new List<IEnginePoint>();
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = i + 1; j < lines.Count; j++)
                {
                    if (lines[i].Oid != lines[j].Oid
                        && lines[i].Line.EnvelopeInternal.Distance(lines[j].Line.EnvelopeInternal) < m_options.Tolerance)
                    {
                        crossings.AddRange(locator.FindCrossingPoint(lines[i], lines[j]));
                    }
                }
            }

            return crossings;
        }

        private List<ThiessenLineApproximationGeometries> ApproximateLines(List<IEnginePoint> crossings)
        {
            Envelope extent = m_catchment.EnvelopeInternal;
            double diagonal = Math.Sqrt(extent.Width * extent.Width + extent.Height * extent.Height);
            double step = Math.Max(Math.Max(m_options.Tolerance, 1 / m_options.DiagramScale), diagonal / SitesAlongExtent);

            var approximations = new List<ThiessenLineApproximationGeometries>();
            foreach (var lines in m_clippedLinesByOid)
            {
                foreach (LineString part in lines.Value)
                {
                    var approximation = new ThiessenLineApproximationGeometries(lines.Key);
                    SimplifiedPolyline simplified = SimplifiedPolylineConverter.Default
                        .ConvertToSimplifiedPolyline(new GeoApiPolyline { InternalShape = part });
                    TopologyCoordinates previous = null;
                    foreach (GeometryLine segment in simplified.Segments)
                    {
                        var sites = new List<FortuneVector>();
                        int count = Math.Max(1, (int)Math.Ceiling(segment.Length / step));
                        for (int k = 0; k <= count; k++)
                        {
                            double x = segment.X1 + (segment.X2 - segment.X1) * k / count;
                            double y = segment.Y1 + (segment.Y2 - segment.Y1) * k / count;
                            var coordinates = new TopologyCoordinates(x, y);
                            // The start of a segment repeats the end of the one before.
                            if (previous != null && previous.EqualWithTopologyPrecision(coordinates))
                            {
                                continue;
                            }

                            previous = coordinates;
                            if (crossings.Any(c => GeometryLine.Distance(c.X, c.Y, x, y) < m_options.Tolerance))
                            {
                                continue;
                            }

                            sites.Add(new FortuneVector(x, y) { OwnerOid = lines.Key });
                        }

                        approximation.AddSegmentRepresentation(sites);
                    }

                    approximations.Add(approximation);
                }
            }

            return approximations;
        }

        /// <summary>
        /// Rounds the sites to the diagram grid; of sites on one place the first one is kept.
        /// </summary>
        private List<FortuneVector> CollectSites(IEnumerable<ThiessenLineApproximationGeometries> approximations)
        {
            var sites = new List<FortuneVector>();
            var places = new HashSet<Coordinate>();
            foreach (FortuneVector site in approximations.SelectMany(a => a.AllSites))
            {
                site.X = ThiessenDiagramGeometry.ToDiagramGrid(site.X, m_options.DiagramScale);
                site.Y = ThiessenDiagramGeometry.ToDiagramGrid(site.Y, m_options.DiagramScale);
                if (places.Add(new Coordinate(site.X, site.Y)))
                {
                    sites.Add(site);
                }
            }

            return sites;
        }

        private class ClippedLine : IThiessenLine
        {
            public ClippedLine(int oid, LineString line)
            {
                Oid = oid;
                Line = line;
                Polyline = new GeoApiPolyline { InternalShape = line };
            }

            public int Oid { get; }

            public LineString Line { get; }

            public IEnginePolyline Polyline { get; }
        }
    }
}
