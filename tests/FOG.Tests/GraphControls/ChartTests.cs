/*
 * Puts a point list into the two editing charts, using the default dialog settings. The tests
 * check what each chart shows and how it maps mouse positions to points, edges and selections.
 */
using System.Collections.Generic;
using System.Drawing;
using FOG.Common;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.TS;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.SpecificObjects.TabularData;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class ChartTests
    {
        /// <summary>Points of one table item, as the item hands them to a chart.</summary>
        private sealed class Shape : IFogVisualizableSpecialObject
        {
            private readonly FogVisualizablePoints m_points = new FogVisualizablePoints();

            /// <summary>
            /// Takes x and y values in turns, so an odd count would read past the end of the array
            /// and throw.
            /// </summary>
            public Shape(params double[] xy)
            {
                for (int i = 0; i < xy.Length; i += 2)
                    m_points.Add(new Point2D(xy[i], xy[i + 1]));
            }

            public IFogVisualSpecialObject VisualizableObject { get; set; }
            public IFogSpecialObjectTableLayout DataFormat { get; set; }
            public IEnumerable<IVisualizablePoints> VisualRepresentation => new[] { m_points };
        }

        /// <summary>The settings the viewer and editor dialogs give their charts: the defaults of "fogCS".</summary>
        private static ICSGraphControlSetting DialogSettings()
        {
            var settings = new CrossSectionEditorFormSetting("fogCS");
            // Resetting to defaults gives every setting a value before the graph control part is
            // handed out.
            settings.DiscardAllValuesToDefaults();
            return settings.CSEditor.GraphControl;
        }

        [Fact]
        public void The_cross_section_chart_shows_the_whole_shape_and_finds_its_points_and_edges_under_the_mouse()
        {
            using (var chart = new AdvancedCrossSectionChart { Size = new Size(400, 300) })
            {
                chart.Settings = DialogSettings();
                // Points 0 to 3 are (0,2), (1,0), (3,0) and (4,2).
                chart.ObjectToVisualize = new Shape(0, 2, 1, 0, 3, 0, 4, 2);

                IDomain2D shown = chart.WorkArea.ViewPort.PhysicalPort;
                // The visible area must reach past the shape on every side.
                Assert.True(shown.MinX < 0 && shown.MaxX > 4 && shown.MinY < 0 && shown.MaxY > 2);
                Assert.Equal(2, chart.GetFirstProximatePoint(new Point2D(3.01, 0.01)));
                // A position near (3,0) finds point 2, while (2,1) is near no point and gives -1.
                Assert.Equal(-1, chart.GetFirstProximatePoint(new Point2D(2, 1)));
                // (2, 0.01) lies just above the edge from point 1 to point 2. So previous is 1,
                // and the returned point lies on that edge at (2, 0).
                IPoint2D onEdge = chart.GetPointOnLineByLocation(new Point2D(2, 0.01), out int previous);
                Assert.Equal(1, previous);
                Assert.Equal(2, onEdge.X, 6);
                Assert.Equal(0, onEdge.Y, 6);
                // The rectangle from (0.5, 1) to (3.5, -1) takes in only the two points at y 0.
                Assert.Equal(new List<int> { 1, 2 }, chart.GetSelectedPoints(new Point2D(0.5, 1), new Point2D(3.5, -1)));
            }
        }

        [Fact]
        public void The_time_series_chart_writes_its_x_axis_as_times_of_day()
        {
            using (var chart = new AdvancedTimeSeriesEditingChart { Size = new Size(600, 300) })
            {
                chart.Settings = DialogSettings();
                // The x values are seconds: 0, 3600 and 7200.
                chart.ObjectToVisualize = new Shape(0, 1, 3600, 4, 7200, 2);

                ISignedAxisMarkArray marks = chart.WorkArea.ViewPort.SignedAxisMarkX;
                var labels = new List<string>();
                for (int i = 0; i < marks.Count; i++)
                    if (marks[i].Label.Length > 0)
                        labels.Add(marks[i].Label);
                Assert.NotEmpty(labels);
                // 3600 seconds is one hour, so a label at 01:00:00 is expected, and every label
                // must start with hh:mm:ss.
                Assert.Contains(labels, l => l.StartsWith("01:00:00"));
                Assert.All(labels, l => Assert.Matches(@"^\d\d:\d\d:\d\d", l));
            }
        }
    }
}
