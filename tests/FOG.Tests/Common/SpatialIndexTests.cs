/*
 * Checks the spatial index query built over a whole point class. It counts the points that a
 * rectangle touches and confirms that a distant circle touches none.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using Xunit;

namespace FOG.Tests.Common
{
    public class SpatialIndexTests
    {
        [Fact]
        public void Spatial_index_query_finds_the_features_a_geometry_touches()
        {
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass points = GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
            using (var cursor = FOGCursor.MakeInsertCursor(points))
            {
                // Three points on the diagonal: (1,1), (5,5) and (9,9).
                foreach (var xy in new[] { 1d, 5d, 9d })
                {
                    IFeatureBuffer buffer = points.CreateFeatureBuffer();
                    buffer.Shape = GeometryUtils.CreatePointAsIs(xy, xy);
                    cursor.InsertFeature(buffer);
                }
            }

            // The envelope from 0 to 6 covers (1,1) and (5,5) but not (9,9), which gives two OIDs.
            // The circle of radius 1 at (20,20) touches no point. The query is disposed by the
            // using block.
            using (var query = FogSpatialIndexQuery.CreateForEntireClass(points))
            {
                IEnvelope area = new EnvelopeClass();
                area.PutCoords(0, 0, 6, 6);

                Assert.Equal(2, query.GetIntersectingFeatureOids(GeometryUtils.CreateRectanglePolygon(area)).Length);
                Assert.False(query.HasIntersectingFeatureOids(GeometryUtils.CreateCirclePolygon(GeometryUtils.CreatePointAsIs(20, 20), 1)));
            }
        }
    }
}
