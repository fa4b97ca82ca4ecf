using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Tests.Support
{
    /// <summary>
    /// Catchments, site areas and connection points in the fixture's project, stored as the
    /// program's editors store them: shape and id.
    /// </summary>
    public static class He7CatchmentData
    {
        /// <summary>
        /// An axis-parallel rectangle of the element (a catchment or a site area) with its id.
        /// </summary>
        public static IFeature AddArea(this He7ProjectFixture fixture, string elementName, string id,
                                       double xMin, double yMin, double xMax, double yMax)
        {
            IFogElement element = fixture.Structure[elementName];
            IFeature feature = element.ESRIFeatureClass.CreateFeature();
            var ring = new PolygonClass();
            ring.AddPoint(GeometryUtils.CreatePointAsIs(xMin, yMin));
            ring.AddPoint(GeometryUtils.CreatePointAsIs(xMin, yMax));
            ring.AddPoint(GeometryUtils.CreatePointAsIs(xMax, yMax));
            ring.AddPoint(GeometryUtils.CreatePointAsIs(xMax, yMin));
            ring.Close();
            feature.Shape = ring;
            element.SetRowValue(feature, element.Fields.IDFieldName, id);
            feature.Store();
            return feature;
        }

        /// <summary>
        /// A point feature of the element (a connection point, a point source) with its id.
        /// </summary>
        public static IFeature AddPoint(this He7ProjectFixture fixture, string elementName, string id, double x, double y)
        {
            IFogElement element = fixture.Structure[elementName];
            IFeature feature = element.ESRIFeatureClass.CreateFeature();
            feature.Shape = GeometryUtils.CreatePointAsIs(x, y);
            element.SetRowValue(feature, element.Fields.IDFieldName, id);
            feature.Store();
            return feature;
        }

        /// <summary>
        /// A connection point of the sewer type: as the program builds them, a copy of its pipe's line.
        /// </summary>
        public static IFeature AddConnectionPoint(this He7ProjectFixture fixture, string id, double x1, double y1, double x2, double y2,
                                                  FOG.Project.HystemExtran7.HeSewerType type)
        {
            IFogElement element = fixture.Structure["ConnectionPoint"];
            IFeature feature = element.ESRIFeatureClass.CreateFeature();
            var line = new PolylineClass();
            line.AddPoint(GeometryUtils.CreatePointAsIs(x1, y1));
            line.AddPoint(GeometryUtils.CreatePointAsIs(x2, y2));
            feature.Shape = line;
            element.SetRowValue(feature, element.Fields.IDFieldName, id);
            element.SetRowValue(feature, "Type", (int)type);
            feature.Store();
            return feature;
        }

        /// <summary>
        /// Gives the elements' feature classes the unknown coordinate system a geodatabase gives a
        /// class created without one.
        /// </summary>
        public static void UseUnknownCoordinateSystem(this He7ProjectFixture fixture, params string[] elementNames)
        {
            foreach (string elementName in elementNames)
            {
                ((IGeoDatasetSchemaEdit)fixture.Structure[elementName].ESRIFeatureClass).AlterSpatialReference(new UnknownCoordinateSystemClass());
            }
        }

        /// <summary>
        /// Shows the element's layer in the map, as the project's map document does.
        /// </summary>
        public static void ShowLayer(this He7ProjectFixture fixture, string elementName)
        {
            IFogElement element = fixture.Structure[elementName];
            fixture.Host.Application.MxDocument.FocusMap.AddLayer(CartoUtils.CreateFeatureLayer(element.LayerName, element.ESRIFeatureClass));
        }

        /// <summary>
        /// The element's features as the program reads them back from its feature class.
        /// </summary>
        public static System.Collections.Generic.List<IFeature> Features(this He7ProjectFixture fixture, string elementName)
        {
            var features = new System.Collections.Generic.List<IFeature>();
            IFeatureCursor cursor = fixture.Structure[elementName].ESRIFeatureClass.Search(null, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
            {
                features.Add(f);
            }
            return features;
        }
    }
}
