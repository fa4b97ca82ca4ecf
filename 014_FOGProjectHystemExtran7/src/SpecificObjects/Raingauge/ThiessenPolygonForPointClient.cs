/*
 * Builds Thiessen polygons for raingauge points within a bounding polygon. The bounding polygon is
 * projected into the structure's calculation spatial reference and converted to the Thiessen
 * library's geometry types. Each gauge's Oid travels with its point, so every resulting polygon
 * can be looked up by that Oid.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;
using System.Linq;
using ThiessenGeometry;

namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    internal class ThiessenPolygonForPointClient
    {
        public IFogStructure Structure { get; set; }

        public ISpatialReference OutputSpatialReference { get; set; }

        public Thiessen.IThiessenResultPolygonsCollection Build(IEnumerable<RaingaugeToAssign> raingaugePoints,
            IPolygon areaPolygon)
        {
            // The area polygon's reference is used when no output reference was set.
            OutputSpatialReference = OutputSpatialReference ?? areaPolygon.SpatialReference;
            ISpatialReference calculationSpatialReferece = Structure.CalculationSpatialReference;
            // Simplify is applied after projection so the polygon is topologically valid before
            // conversion.
            areaPolygon = areaPolygon.CopyAndProject(calculationSpatialReferece).Simplify(true);
            var multiPolygon = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriShape(areaPolygon, Structure.CalculationSpatialReference);
            var iPolygon = GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(multiPolygon);
            // Each point carries the gauge Oid, which becomes the key of its result polygon.
            var thiessenPoints = raingaugePoints.Select(p =>
                new Thiessen.Definition.ThiessenPoint(GeoApiGeometryFactory.GeoApiDefault.CreateEnginePoint((p.Point.X), (p.Point.Y)), p.Oid));
            var thiessenPolygonBuilder =
                new Thiessen.BoostThiessenPolygonBuilderForPoints(iPolygon, thiessenPoints, 1000d);
            return thiessenPolygonBuilder.BuildPolygons();
        }
    }
}
