/*
 * Exercises two 2D tools outside a running project: SnapTool on feature classes in a scratch
 * workspace, and ShapefileLoader on a config.xml in a temporary folder. Both tools get an
 * IFogStructure mock whose only set-up member is Application.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using Moq;
using Xunit;

namespace FOG.Tests.Tools2D
{
    public class TwoDToolsTests
    {
        /// <summary>
        /// A loose Moq mock returns default values for every member other than Application.
        /// </summary>
        private static IFogStructure Structure(IApplication application)
        {
            var structure = new Mock<IFogStructure>();
            structure.Setup(s => s.Application).Returns(application);
            return structure.Object;
        }

        /// <summary>
        /// Adds one feature with only a shape; the insert cursor is disposed right after that
        /// single insert.
        /// </summary>
        private static void Insert(IFeatureClass featureClass, IGeometry shape)
        {
            using (var cursor = FOGCursor.MakeInsertCursor(featureClass))
            {
                IFeatureBuffer buffer = featureClass.CreateFeatureBuffer();
                buffer.Shape = shape;
                cursor.InsertFeature(buffer);
            }
        }

        /// <summary>
        /// The target (10.05,0.02) is about 0.054 from the line's end, inside the 0.1 tolerance, so
        /// the end moves onto it. The target (0,0.5) is 0.5 from the start, so the start stays in
        /// place.
        /// </summary>
        [Fact]
        public void Snapping_moves_only_the_vertices_within_the_tolerance_onto_the_target()
        {
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass lines = GdbUtils.CreateFeatureClass(workspace, "Breaklines", esriGeometryType.esriGeometryPolyline, null);
            IFeatureClass targets = GdbUtils.CreateFeatureClass(workspace, "Targets", esriGeometryType.esriGeometryPoint, null);
            Insert(lines, GeometryUtils.CreatePolyline(new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(10, 0) }));
            Insert(targets, GeometryUtils.CreatePointAsIs(10.05, 0.02));
            Insert(targets, GeometryUtils.CreatePointAsIs(0, 0.5));

            new SnapTool(Structure(new Mock<IApplication>().Object))
                .SnapVerticesOfFeatureClassToVerticesOfFeatureClass(lines, targets, 0.1, new DummyProgressBar());

            // Only the first feature is read, because the lines class holds just one.
            using (var cursor = FOGCursor.MakeSearchCursor(lines, null))
            {
                Assert.True(cursor.GetNext());
                var line = (IPolyline)cursor.CurrentFeature.Shape;
                Assert.Equal(0, line.FromPoint.X, 9);
                Assert.Equal(0, line.FromPoint.Y, 9);
                Assert.Equal(10.05, line.ToPoint.X, 9);
                Assert.Equal(0.02, line.ToPoint.Y, 9);
            }
        }

        /// <summary>
        /// The folder holds only config.xml, so both values come from it. STARTTIME 10:00 plus a
        /// delay of 300 seconds gives 10:05, which is later than the report_start of 10:02, and
        /// PrintInterval gives 60.
        /// </summary>
        [Fact]
        public void Result_times_come_from_the_control_file_when_the_report_info_is_missing()
        {
            ArcMap.Host host = ArcMap.Host.Create(null);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "config.xml"),
                "<RISURSIM><ENGINE><STARTTIME>01.06.2020 10:00:00</STARTTIME><PrintInterval>60</PrintInterval></ENGINE>" +
                "<modules><RisoSurfModule><delay>300</delay><report_start>01.06.2020 10:02:00</report_start></RisoSurfModule></modules></RISURSIM>");

            bool found = new ShapefileLoader(Structure(host.Application))
                .GetReportStartAndPrintInterval(folder, out DateTime reportStart, out double printInterval);

            Assert.True(found);
            // The delay shifts the start; a report start before the shifted start does not move it back.
            Assert.Equal(new DateTime(2020, 6, 1, 10, 5, 0), reportStart);
            Assert.Equal(60, printInterval);
        }
    }
}
