using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using ThiessenGeometry;

namespace Thiessen
{
    /// <summary>
    /// The geometry steps that the Thiessen builders share.
    /// </summary>
    internal static class ThiessenDiagramGeometry
    {
        private static readonly GeometryFactory Factory = new GeometryFactory();

        /// <summary>
        /// The working area as a NetTopologySuite geometry.
        /// </summary>
        public static MultiPolygon GetInternalShape(IEnginePolygon polygon)
        {
            if (polygon == null)
            {
                throw new ArgumentNullException(nameof(polygon));
            }

            var geoApiPolygon = polygon as GeoApiPolygon;
            if (geoApiPolygon == null)
            {
                throw new ArgumentException("The working area must be a GeoApiPolygon", nameof(polygon));
            }

            return geoApiPolygon.InternalShape;
        }

        /// <summary>
        /// Rounds a coordinate to the grid of the diagram.
        /// </summary>
        public static double ToDiagramGrid(double value, double diagramScale)
        {
            return Math.Round(value * diagramScale) / diagramScale;
        }

        /// <summary>
        /// Builds the areas of all sites, clips them to the working area and unites the areas of
        /// each owner. Owners keep the order of their first site. The steps are shown on the
        /// progress bar; the cancel validator is asked before each owner.
        /// </summary>
        public static List<KeyValuePair<int, Geometry>> BuildOwnerPolygons(IList<FortuneVector> sites, MultiPolygon workingArea,
            IUserCancelValidator cancelValidator, IThiessenProgressBar progressBar, string progressTemplate)
        {
            Envelope extent = workingArea.EnvelopeInternal.Copy();
            // The diagram reaches a bit beyond the working area, so no cell edge lies on its border.
            extent.ExpandBy(Math.Max(extent.Width, extent.Height) * 0.1 + 1);
            VoronoiDiagramAreas areas = VoronoiDiagramAreas.Build(sites, extent.MinX, extent.MinY, extent.MaxX, extent.MaxY);

            var owners = sites.Select(s => s.OwnerOid).Distinct().ToList();
            progressBar?.Initialize(FormatProgress(progressTemplate, 0, owners.Count), owners.Count);

            var cellsByOwner = owners.ToDictionary(o => o, o => new List<Geometry>());
            foreach (FortuneVector site in sites)
            {
                if (!areas.ContainsOwner(site))
                {
                    continue;
                }

                Polygon cell = Factory.CreatePolygon(areas[site].DiagramPoints.Select(p => new Coordinate(p.X, p.Y)).ToArray());
                cellsByOwner[site.OwnerOid].Add(cell);
            }

            var result = new List<KeyValuePair<int, Geometry>>();
            int step = 0;
            foreach (int owner in owners)
            {
                cancelValidator?.ValidateCanceled();
                Geometry united = CascadedPolygonUnion.Union(cellsByOwner[owner]);
                Geometry clipped = united == null ? null : united.Intersection(workingArea);
                if (clipped != null && !clipped.IsEmpty && clipped.Area > 0)
                {
                    result.Add(new KeyValuePair<int, Geometry>(owner, clipped));
                }

                step++;
                progressBar?.Update(FormatProgress(progressTemplate, step, owners.Count), owners.Count);
                progressBar?.Step();
            }

            return result;
        }

        public static MultiPolygon ToMultiPolygon(Geometry polygonal)
        {
            if (polygonal is MultiPolygon multiPolygon)
            {
                return multiPolygon;
            }

            var polygons = new List<Polygon>();
            for (int i = 0; i < polygonal.NumGeometries; i++)
            {
                Geometry part = polygonal.GetGeometryN(i);
                if (part is Polygon polygon && !polygon.IsEmpty)
                {
                    polygons.Add(polygon);
                }
            }

            return Factory.CreateMultiPolygon(polygons.ToArray());
        }

        private static string FormatProgress(string template, int step, int count)
        {
            return template == null ? string.Empty : string.Format(template, step, count);
        }
    }
}
