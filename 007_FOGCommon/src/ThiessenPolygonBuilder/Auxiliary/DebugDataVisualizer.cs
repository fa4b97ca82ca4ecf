using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Common.ThiessenPolygonBuilder.Auxiliary;
using FOG.Common.Classes;
using Evdania.Util.Base;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Events;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;

namespace FOG.Common.ThiessenPolygonBuilder.Auxiliary
{
    /// <summary>
    ///   Is used for debugging purposes and shows the various parts of a Thiessen polygons
    ///   as seperate elements in the map
    /// </summary>
    internal sealed class DebugDataVisualizer
    {
        /// <summary>
        ///   Gets and sets the spatial reference that is used for the shapes.
        /// </summary>
        public ISpatialReference SpatialReference { get; set; }

        /// <summary>
        ///   Gets and sets the dictionary with information about the vectors that are used in Thiessen polygon building
        ///   and what geometries are created thereof.
        /// </summary>
        public Dictionary<string, ThiessenLineApproximationGeometries> InputVectorsById { get; set; }

        /// <summary>
        ///   Creates elements for all internal polygons that where created for a certain input line.
        /// </summary>
        /// <param name="voronoiDiagramAreas">The internal structure that was created using the Voronoi diagrams construction.</param>
        /// <param name="boundaryPolygon">The boundary of the working area.</param>
        /// <param name="lineOid">The oid of the input line.</param>
        public void ShowAllPolygonsForLine(VoronoiDiagramAreas voronoiDiagramAreas, IPolygon boundaryPolygon, int lineOid)
        {
            // Keys in InputVectorsById and the polygon dictionaries are the oid in invariant
            // culture, so the lookup does not depend on the thread's culture settings.
            string key = lineOid.ToString(CultureInfo.InvariantCulture);
            ApplicationContext applicationContext = ApplicationContext.Current;

            // The application context is checked before the line lookup, so a missing context
            // throws even when the line has nothing to show.
            if (applicationContext == null)
            {
                throw new NullReferenceException("Can't get application context");
            }

            // A line oid that was never used as input draws nothing and adds no elements to the
            // map.
            if (!InputVectorsById.ContainsKey(key)) 
                return;

            // Create a copy of the boundary and project it
            boundaryPolygon = GeometryUtils.CopyAndProject(boundaryPolygon, SpatialReference);

            // Create search line
            Random random = new Random(DateTime.Now.Millisecond);
            // Random.Next(255) yields 0 to 254, so no channel ever reaches full intensity. The
            // generator is seeded from the current millisecond, so two calls within the same
            // millisecond give the same colour.
            IRgbColor color = GraphicalUtils.CreateColor(random.Next(255), random.Next(255), random.Next(255));
            // One symbol is shared by all outlines of this call, so every area built for the line
            // gets the same colour and can be told apart from other lines drawn earlier.
            ISimpleLineSymbol symbol = (ISimpleLineSymbol)GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1.0, color);

            // The segment representations are walked from the start of the line to its end, so
            // elements are added in line order.
            var segmentRepresentationsFromStartToEnd = InputVectorsById[key].GetSegmentRepresentationsFromStartToEnd();
            foreach (List<FortuneVector> fortuneVectors in segmentRepresentationsFromStartToEnd)
            {
                foreach (FortuneVector fortuneVector in fortuneVectors)
                {
                    // if the vector is in the output table then we'll create a corresponding element
                    if (!voronoiDiagramAreas.ContainsOwner(fortuneVector))
                        continue;

                    // now we'll create the geometry for the site and show the vectors of the area
                    var points = voronoiDiagramAreas[fortuneVector].DiagramPoints.Select(
                        p => (IPoint)new PointClass
                        {
                            // The diagram points are assumed to be in SpatialReference, the same
                            // reference the boundary was projected to above, so the intersection
                            // works in a single coordinate system.
                            X = p.X,
                            Y = p.Y,
                            SpatialReference = SpatialReference
                        });
                    // Areas at the outside of a Voronoi diagram can reach far beyond the data, so
                    // each area is clipped to the working area before it is drawn.
                    var polygon = (IPolygon)((ITopologicalOperator)GeometryUtils.CreatePolygon(points)).Intersect(boundaryPolygon, esriGeometryDimension.esriGeometry2Dimension);

                    // Projection to the map happens only after clipping, because the clip must run
                    // while both shapes share SpatialReference.
                    GeometryUtils.Project(polygon, applicationContext.DefaultMapContext.Map);
                    var element = GraphicalUtils.CreateLineElement(GeometryUtils.GetBoundary(polygon), symbol);
                    // Each outline is added at index 0, so later elements end up in front of
                    // earlier ones.
                    applicationContext.DefaultMapContext.AddElement(element, 0);
                }
            }
        }

        /// <summary>
        ///   Creates elements for the pre-merged polygons that were created with
        ///   the Piecemeal Union method for a certain input line.
        /// </summary>
        /// <param name="polygonPoints">Dictionary with all polygons that belong to lines.</param>
        /// <param name="boundaryPolygon">The boundary of the working area.</param>
        /// <param name="lineOid">The oid of the input line.</param>
        public void ShowPreMergedPolygonsForLine(Dictionary<string, List<IList<FortuneVector>>> polygonPoints, IPolygon boundaryPolygon, int lineOid)
        {
            // The key is built the same way as in ShowAllPolygonsForLine, so the same oid selects
            // the same line in both dictionaries.
            string key = lineOid.ToString(CultureInfo.InvariantCulture);
            ApplicationContext applicationContext = ApplicationContext.Current;

            if (applicationContext == null)
            {
                throw new NullReferenceException("Can't get application context");
            }

            // The line must be known in InputVectorsById even though only polygonPoints supplies
            // the shapes drawn here.
            if (!InputVectorsById.ContainsKey(key))
                return;

            // Create a copy of the boundary and project it
            boundaryPolygon = GeometryUtils.CopyAndProject(boundaryPolygon, SpatialReference);

            // Create search line
            Random random = new Random(DateTime.Now.Millisecond);
            // The colour is random on each call, so the pre-merged polygons of one call can be
            // told apart from those drawn by other calls.
            IRgbColor color = GraphicalUtils.CreateColor(random.Next(255), random.Next(255), random.Next(255));
            ISimpleLineSymbol symbol = (ISimpleLineSymbol)GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1.0, color);

            List<IList<FortuneVector>> polygons;
            // A line with no pre-merged polygons returns quietly after the checks above, without
            // drawing anything.
            if (!polygonPoints.TryGetValue(key, out polygons))
                return;

            // Each list is one polygon whose vector coordinates are taken as its vertices in
            // order.
            foreach (IList<FortuneVector> polygonPointsList in polygons)
            {
                // now we'll create the geometry for the site and show the vectors of the area
                var polygon = (IPolygon)((ITopologicalOperator)GeometryUtils
                    .CreatePolygon(polygonPointsList.Select(p => (IPoint)new PointClass { X = p.X, Y = p.Y, SpatialReference = SpatialReference })))
                    .Intersect(boundaryPolygon, esriGeometryDimension.esriGeometry2Dimension);

                // The clipped polygon is projected to the map's reference so the element lines up
                // with the map display.
                GeometryUtils.Project(polygon, applicationContext.DefaultMapContext.Map);
                var element = GraphicalUtils.CreateLineElement(GeometryUtils.GetBoundary(polygon), symbol);
                applicationContext.DefaultMapContext.AddElement(element, 0);
            }
        }

        /// <summary>
        ///   Creates elements for the merged polygons that were created during the Thiessen polygon construction
        ///   for a certain input line.
        /// </summary>
        /// <param name="polygons">Dictionary with all polygons of the merged matrix that belong to lines.</param>
        /// <param name="boundaryPolygon">The boundary of the working area.</param>
        /// <param name="lineOid">The oid of the input line.</param>
        public void ShowMergedPolygonsForLine(Dictionary<string, List<IPolygon>> polygons, IPolygon boundaryPolygon, int lineOid)
        {
            // The oid is formatted in invariant culture so it matches the keys of the merged
            // polygon dictionary.
            string key = lineOid.ToString(CultureInfo.InvariantCulture);
            ApplicationContext applicationContext = ApplicationContext.Current;

            if (applicationContext == null)
            {
                throw new NullReferenceException("Can't get application context");
            }

            // Lines that are unknown in InputVectorsById are skipped, even if the merged
            // dictionary holds polygons for them.
            if (!InputVectorsById.ContainsKey(key))
                return;
            
            // Create a copy of the boundary and project it
            boundaryPolygon = GeometryUtils.CopyAndProject(boundaryPolygon, SpatialReference);
            
            // Create search line
            Random random = new Random(DateTime.Now.Millisecond);
            // The same random colour is used for all merged polygons of this line.
            IRgbColor color = GraphicalUtils.CreateColor(random.Next(255), random.Next(255), random.Next(255));
            ISimpleLineSymbol symbol = (ISimpleLineSymbol)GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1.0, color);

            List<IPolygon> buildPolygons;
            // A line with no merged polygons draws nothing.
            if (!polygons.TryGetValue(key, out buildPolygons))
                return;

            // Each polygon is copied before it is clipped and projected, so the polygons held in
            // the dictionary are left as they were.
            foreach (var buildPolygon in buildPolygons)
            {
                // now we'll create the geometry for the site and show the vectors of the area
                var polygon = (IPolygon)((ITopologicalOperator)GeometryUtils.CreateCopy(buildPolygon))
                                                .Intersect(boundaryPolygon, esriGeometryDimension.esriGeometry2Dimension);
                
                GeometryUtils.Project(polygon, applicationContext.DefaultMapContext.Map);
                var element = GraphicalUtils.CreateLineElement(GeometryUtils.GetBoundary(polygon), symbol);
                applicationContext.DefaultMapContext.AddElement(element, 0);
            }
        }
    }
}
