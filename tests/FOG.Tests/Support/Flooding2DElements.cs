using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Tests.Support
{
    /// <summary>
    /// The 2D flooding elements of the fixture's HystemExtran 7 project (model boundaries,
    /// breaklines, 2D buildings, inlets, ...) shown in the map, as a 2D model's map document shows
    /// them, and features stored in them.
    /// </summary>
    public static class Flooding2DElements
    {
        public static void AddTo(He7ProjectFixture fixture)
        {
            foreach (string elementName in new[] { "Boundaries", "Breaklines", "Buildings", "Inlets", "ControlSections", "TerrainSections", "Measures" })
            {
                IFogElement element = fixture.Structure[elementName];
                fixture.Host.Application.MxDocument.FocusMap.AddLayer(CartoUtils.CreateFeatureLayer(element.LayerName, element.ESRIFeatureClass));
            }
        }

        /// <summary>A feature stored in the element, with the given field values.</summary>
        public static IFeature Add(He7ProjectFixture fixture, string elementName, IGeometry shape, params (string Field, object Value)[] values)
        {
            IFogElement element = fixture.Structure[elementName];
            IFeature feature = element.ESRIFeatureClass.CreateFeature();
            feature.Shape = shape;
            foreach (var value in values)
            {
                element.SetRowValue(feature, value.Field, value.Value);
            }
            feature.Store();
            return feature;
        }

        public static IPolygon Square(double x, double y, double size)
        {
            var polygon = new PolygonClass();
            polygon.AddPoint(GeometryUtils.CreatePointAsIs(x, y));
            polygon.AddPoint(GeometryUtils.CreatePointAsIs(x + size, y));
            polygon.AddPoint(GeometryUtils.CreatePointAsIs(x + size, y + size));
            polygon.AddPoint(GeometryUtils.CreatePointAsIs(x, y + size));
            polygon.Close();
            return polygon;
        }
    }
}
