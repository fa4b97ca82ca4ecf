/*
 * Checks how QuickIntersectionClassConstructor cuts the features of an inner class by a container
 * class. Each test builds both classes as rectangles in a new file geodatabase, runs
 * CreateIntersection, and measures the output by feature count and total area. The second test
 * narrows the containers with an attribute filter.
 */
using System;
using System.IO;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Utilities.Quick.Intersections;
using Xunit;

namespace FOG.Tests.Esri
{
    /// <summary>
    /// The intersection of two feature classes as the project builds it: internal layers, the
    /// Intersect tool and a scratch workspace, all of the ArcObjects stand-in.
    /// </summary>
    public class QuickIntersectionClassConstructorTests
    {
        /// <summary>
        /// Each call creates a file geodatabase in a new unique temporary folder, so every test
        /// starts empty.
        /// </summary>
        private static IFeatureWorkspace CreateWorkspace()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fog-tests-" + Guid.NewGuid().ToString("N"));
            var factory = new FileGDBWorkspaceFactoryClass();
            factory.Create(folder, "project.gdb", null, 0);
            return (IFeatureWorkspace)factory.OpenFromFile(Path.Combine(folder, "project.gdb"), 0);
        }

        /// <summary>
        /// Each tuple becomes a rectangle from XMin to XMax and from y 0 to 10, with NAME set. The
        /// first test takes the second inserted feature to have OID 2.
        /// </summary>
        private static IFeatureClass CreateAreas(IFeatureWorkspace workspace, string name, params (string Name, double XMin, double XMax)[] areas)
        {
            var fields = new FieldsClass();
            fields.AddField(new FieldClass { Name = "OBJECTID", Type = esriFieldType.esriFieldTypeOID });
            fields.AddField(new FieldClass { Name = "NAME", Type = esriFieldType.esriFieldTypeString, Length = 20 });
            fields.AddField(new FieldClass
            {
                Name = "Shape",
                Type = esriFieldType.esriFieldTypeGeometry,
                GeometryDef = new GeometryDefClass { GeometryType = esriGeometryType.esriGeometryPolygon },
            });
            var featureClass = workspace.CreateFeatureClass(name, fields, null, null, esriFeatureType.esriFTSimple, "Shape", null);
            foreach (var area in areas)
            {
                var shape = new PolygonClass();
                ((ISegmentCollection)shape).SetRectangle(new EnvelopeClass { XMin = area.XMin, XMax = area.XMax, YMin = 0, YMax = 10 });
                var feature = featureClass.CreateFeature();
                feature.Shape = shape;
                feature.set_Value(featureClass.FindField("NAME"), area.Name);
                feature.Store();
            }
            return featureClass;
        }

        /// <summary>
        /// Sums the areas of every feature read through a plain search cursor.
        /// </summary>
        private static double TotalArea(IFeatureClass featureClass)
        {
            double area = 0;
            var cursor = featureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                area += ((IArea)feature.Shape).Area;
            return area;
        }

        [Fact]
        public void The_inner_area_is_cut_into_the_pieces_lying_in_each_container()
        {
            var workspace = CreateWorkspace();
            // Container A covers x 0-10 and container B covers 10-20. The inner area S covers 5-15
            // and overlaps each container by 5 x 10 = 50.
            var constructor = new QuickIntersectionClassConstructor
            {
                ContainerClass = CreateAreas(workspace, "Catchments", ("A", 0, 10), ("B", 10, 20)),
                InnerClass = CreateAreas(workspace, "Sealed", ("S", 5, 15)),
            };

            // The first null means that no container filter is applied.
            var intersection = constructor.CreateIntersection(null, null);

            // S is cut into two pieces of 50 each, total 100. Exactly one piece carries
            // FID_Catchments 2, the OID of B, in the field the Intersect tool names FID_ plus the
            // input class name.
            Assert.Equal(2, intersection.FeatureCount(null));
            Assert.Equal(100, TotalArea(intersection), 6);
            Assert.Equal(1, intersection.FeatureCount(new QueryFilterClass { WhereClause = "FID_Catchments = 2" }));
        }

        [Fact]
        public void A_container_filter_keeps_the_other_containers_out()
        {
            var workspace = CreateWorkspace();
            var constructor = new QuickIntersectionClassConstructor
            {
                ContainerClass = CreateAreas(workspace, "Catchments", ("A", 0, 10), ("B", 10, 20)),
                InnerClass = CreateAreas(workspace, "Sealed", ("S", 5, 15)),
            };

            // The NAME filter keeps only container B, so only the half of S inside B, with area
            // 50, remains.
            var intersection = constructor.CreateIntersection(new QueryFilterClass { WhereClause = "NAME = 'B'" }, null);

            Assert.Equal(1, intersection.FeatureCount(null));
            Assert.Equal(50, TotalArea(intersection), 6);
        }
    }
}
