/*
 * Checks the geometry validator on polygon feature classes built in a fresh file geodatabase.
 * Validation must pass for ordinary squares, throw for a ring that crosses itself, and still pass
 * when the class alias differs from its dataset name. CreateAreas builds the class from polygons,
 * which Polygon makes from coordinate pairs.
 */
using System;
using System.IO;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Utilities.Quick;
using Xunit;

namespace FOG.Tests.Esri
{
    /// <summary>
    /// The geometry check of the project's feature classes, run through the geoprocessor on a
    /// geodatabase of the ArcObjects stand-in.
    /// </summary>
    public class FeatureClassGeometryValidatorTests
    {
        /// <summary>
        /// Creates a geodatabase in a temporary folder unique to the call. Adds one polygon class
        /// with only an OID field and a shape field, and stores each given polygon as a feature.
        /// </summary>
        private static IFeatureClass CreateAreas(params IPolygon[] shapes)
        {
            string folder = Path.Combine(Path.GetTempPath(), "fog-tests-" + Guid.NewGuid().ToString("N"));
            var factory = new FileGDBWorkspaceFactoryClass();
            factory.Create(folder, "project.gdb", null, 0);
            var workspace = (IFeatureWorkspace)factory.OpenFromFile(Path.Combine(folder, "project.gdb"), 0);
            var fields = new FieldsClass();
            fields.AddField(new FieldClass { Name = "OBJECTID", Type = esriFieldType.esriFieldTypeOID });
            fields.AddField(new FieldClass
            {
                Name = "Shape",
                Type = esriFieldType.esriFieldTypeGeometry,
                GeometryDef = new GeometryDefClass { GeometryType = esriGeometryType.esriGeometryPolygon },
            });
            var areas = workspace.CreateFeatureClass("Areas", fields, null, null, esriFeatureType.esriFTSimple, "Shape", null);
            foreach (var shape in shapes)
            {
                var feature = areas.CreateFeature();
                feature.Shape = shape;
                feature.Store();
            }
            return areas;
        }

        /// <summary>
        /// The numbers are read as x,y pairs and become ring vertices in order. Close joins the
        /// last vertex to the first, so a square needs only its four corners.
        /// </summary>
        private static IPolygon Polygon(params double[] xy)
        {
            var polygon = new PolygonClass();
            object missing = Type.Missing;
            for (int i = 0; i < xy.Length; i += 2)
                polygon.AddPoint(new PointClass { X = xy[i], Y = xy[i + 1] }, ref missing, ref missing);
            polygon.Close();
            return polygon;
        }

        [Fact]
        public void Valid_areas_pass_the_check()
        {
            var areas = CreateAreas(Polygon(0, 0, 0, 10, 10, 10, 10, 0), Polygon(20, 0, 20, 5, 25, 5, 25, 0));

            // Validate must return without throwing. The two null arguments are the same in every
            // test here.
            new FeatureClassGeometryValidator().Validate(new[] { areas }, null, null);
        }

        [Fact]
        public void A_self_intersecting_area_fails_the_check()
        {
            // The ring crosses itself: a bow tie.
            var areas = CreateAreas(Polygon(0, 0, 0, 10, 10, 10, 10, 0), Polygon(0, 0, 10, 10, 10, 0, 0, 10));

            // One feature with the crossing ring is enough to make Validate throw
            // FeatureClassGeometryIsInvalidException.
            Assert.Throws<FeatureClassGeometryIsInvalidException>(() =>
                new FeatureClassGeometryValidator().Validate(new[] { areas }, null, null));
        }

        [Fact]
        public void Valid_areas_whose_alias_differs_from_the_dataset_name_pass_the_check()
        {
            var areas = CreateAreas(Polygon(0, 0, 0, 10, 10, 10, 10, 0));
            ((IClassSchemaEdit)areas).AlterAliasName("Flaechen");

            // The alias now differs from "Areas", and the valid class must still pass the check.
            new FeatureClassGeometryValidator().Validate(new[] { areas }, null, null);
        }
    }
}
