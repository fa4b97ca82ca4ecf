using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Extension.Network;
using FOG.Interfaces;
using FOG.Project.Network;
using FOG.Project.Network.Construction;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Network
{
    public class He7ConstructionJobsTests
    {
        [Fact]
        public void A_new_manhole_is_stored_at_the_clicked_point_with_an_id_of_its_own()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10);

                int oid = fixture.Structure.Network.CreateSeparateManhole(
                    new FogNewManholeSource { ManholeToCreate = new NewManholeToCreate(GeometryUtils.CreatePointAsIs(12, 5)) });

                IFogElement manholes = fixture.Structure["Manhole"];
                IFeature manhole = manholes.ESRIFeatureClass.GetFeature(oid);
                Assert.Equal(12, ((IPoint)manhole.Shape).X, 6);
                Assert.Equal(5, ((IPoint)manhole.Shape).Y, 6);
                string id = manholes.GetRowValue<string>(manhole, "ManholeID");
                Assert.False(string.IsNullOrEmpty(id));
                Assert.NotEqual("S1", id);
            }
        }

        [Fact]
        public void Moving_the_selected_manhole_moves_it_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10);
                fixture.Select("Manhole", s1);
                var strategy = new FogMoveFeatureStrategy
                {
                    Structure = fixture.Structure,
                    Context = new ApplicationContext(fixture.Host.Application),
                    OperationName = "Move",
                };

                strategy.Initialize();
                strategy.StartMoving(GeometryUtils.CreatePointAsIs(0, 0));
                strategy.CompleteMoving(GeometryUtils.CreatePointAsIs(5, 5));

                IFeatureClass manholes = fixture.Structure["Manhole"].ESRIFeatureClass;
                Assert.Equal(5, ((IPoint)manholes.GetFeature(s1.OID).Shape).X, 6);
                Assert.Equal(30, ((IPoint)manholes.GetFeature(s2.OID).Shape).X, 6);
                Assert.Equal(0, ((IPoint)manholes.GetFeature(s2.OID).Shape).Y, 6);
            }
        }

        [Fact]
        public void A_drawn_pipe_path_creates_its_manholes_and_pipes_joined_by_their_ids()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var points = new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(30, 0), GeometryUtils.CreatePointAsIs(30, 40) };
                var source = new FogNewNetworkPathSource
                {
                    Manholes = new List<IManholeToCreate>(),
                    PipeGeometries = new List<IPolyline>(),
                };
                for (int i = 0; i < points.Length; i++)
                {
                    source.Manholes.Add(new NewManholeToCreate(points[i]));
                    if (i == 0) continue;
                    var line = new PolylineClass();
                    line.AddPoint(points[i - 1]);
                    line.AddPoint(points[i]);
                    source.PipeGeometries.Add(line);
                }

                // Without connection points: for HE7 projects their parent element is the catchment,
                // which the batch constructor reads as a pipe.
                ((FogNetwork)fixture.Structure.Network).CreatePipeNetworkForTest(source, p => p.CreateConnectionPoints = false);

                IFogElement manholes = fixture.Structure["Manhole"];
                IFogElement pipes = fixture.Structure["Pipe"];
                Assert.Equal(3, manholes.RowCount);
                var idAt = new Dictionary<string, string>();
                IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
                for (IFeature m = cursor.NextFeature(); m != null; m = cursor.NextFeature())
                {
                    idAt[((IPoint)m.Shape).X + "," + ((IPoint)m.Shape).Y] = manholes.GetRowValue<string>(m, "ManholeID");
                }
                var joined = new List<string>();
                cursor = pipes.ESRIFeatureClass.Search(null, false);
                for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
                {
                    joined.Add(pipes.GetRowValue<string>(p, "FromManholeID") + ">" + pipes.GetRowValue<string>(p, "ToManholeID"));
                }
                joined.Sort();
                var expected = new List<string> { idAt["0,0"] + ">" + idAt["30,0"], idAt["30,0"] + ">" + idAt["30,40"] };
                expected.Sort();
                Assert.Equal(expected, joined);
            }
        }
    }
}
