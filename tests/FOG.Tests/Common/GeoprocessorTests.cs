/*
 * Runs two geoprocessing steps on scratch feature classes. A spatial join hands each building the
 * highest water level of the result polygons near it, and an integrate step snaps nearby vertices
 * together. Square builds axis-aligned square polygons, and Insert writes one feature with an
 * optional attribute. The asserts read the output back through search cursors.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using Xunit;

namespace FOG.Tests.Common
{
    public class GeoprocessorTests
    {
        private static IPolygon Square(double x, double y, double size)
        {
            IEnvelope envelope = new EnvelopeClass();
            envelope.PutCoords(x, y, x + size, y + size);
            return GeometryUtils.CreateRectanglePolygon(envelope);
        }

        /// <summary>
        /// Inserts one feature through an insert cursor that the using block disposes. The
        /// attribute is written only when a field name is given.
        /// </summary>
        private static void Insert(IFeatureClass featureClass, IGeometry shape, string field = null, object value = null)
        {
            using (var cursor = FOGCursor.MakeInsertCursor(featureClass))
            {
                IFeatureBuffer buffer = featureClass.CreateFeatureBuffer();
                buffer.Shape = shape;
                if (field != null)
                {
                    buffer.set_Value(featureClass.FindField(field), value);
                }
                cursor.InsertFeature(buffer);
            }
        }

        [Fact]
        public void Flood_hazard_join_takes_the_highest_water_level_near_each_building()
        {
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass buildings = GdbUtils.CreateFeatureClass(workspace, "Buildings", esriGeometryType.esriGeometryPolygon, null);
            IFeatureClass results = GdbUtils.CreateFeatureClass(workspace, "Results", esriGeometryType.esriGeometryPolygon, null);
            // The join reads its maximum from this double field on the result polygons.
            GdbUtils.CreateAndAddField((ITable)results, "WLevelMax", "WLevelMax", esriFieldType.esriFieldTypeDouble, 0);
            // The first building covers 0-10 on both axes. The second, at 100-110, is far from
            // every result.
            Insert(buildings, Square(0, 0, 10));
            Insert(buildings, Square(100, 100, 10));
            // The first result starts at x 10.5, 0.5 away from the first building and so within
            // the distance 1 passed to the join. The second result lies inside the building. Of
            // 0.4 and 0.2 the building must get 0.4.
            Insert(results, Square(10.5, 0, 5), "WLevelMax", 0.4);
            Insert(results, Square(5, 5, 2), "WLevelMax", 0.2);

            IFeatureClass joined = new FogGeoprocessor().SpatialJoinFeatureClassesSearchingMaximum(
                buildings, results, 1, "WLevelMax", workspace, "Hazard", new DummyProgressBar());

            int field = joined.FindField("WLevelMax");
            using (var cursor = FOGCursor.MakeSearchCursor(joined, null))
            {
                // The first joined row must hold 0.4. The far building's row must hold DBNull,
                // since no result lies near it. There must be no third row.
                Assert.True(cursor.GetNext());
                Assert.Equal(0.4, Convert.ToDouble(cursor.CurrentRow.get_Value(field)), 6);
                Assert.True(cursor.GetNext());
                Assert.IsType<DBNull>(cursor.CurrentRow.get_Value(field));
                Assert.False(cursor.GetNext());
            }
        }

        [Fact]
        public void Integrating_moves_vertices_within_the_tolerance_onto_the_first_one()
        {
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass lines = GdbUtils.CreateFeatureClass(workspace, "Lines", esriGeometryType.esriGeometryPolyline, null);
            // The second line starts at (10.05, 0.05), about 0.071 from the first line's end
            // (10,0), which is within the tolerance 0.1.
            Insert(lines, GeometryUtils.CreatePolyline(new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(10, 0) }));
            Insert(lines, GeometryUtils.CreatePolyline(new[] { GeometryUtils.CreatePointAsIs(10.05, 0.05), GeometryUtils.CreatePointAsIs(20, 0) }));

            new FogGeoprocessor().IntegrateFeatureClass(lines, 0.1, new DummyProgressBar());

            using (var cursor = FOGCursor.MakeSearchCursor(lines, null))
            {
                // The second feature read is the second line. Its start must now sit on (10,0),
                // the first line's end, to nine decimals.
                cursor.GetNext();
                cursor.GetNext();
                IPoint start = ((IPolyline)cursor.CurrentFeature.Shape).FromPoint;
                Assert.Equal(10, start.X, 9);
                Assert.Equal(0, start.Y, 9);
            }
        }
    }
}
