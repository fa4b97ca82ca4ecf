/*
 * Tests for the jobs run on a loaded HE7 result. Each test first calls LoadResult, which writes
 * and imports a result database. It then starts one job and checks what appears. The report test
 * answers the dialogs the workflow shows by polling open forms from a timer. The viewer tests find
 * the dockable window by the GUID of its class. The curve tests look for graphs named
 * TS_<element>_Regen_<quantity> among the document's data graphs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Fog.HystemExtran.Extension.Results;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Results;
using FOG.Project.Results.ResultReports;
using FOG.Project.HystemExtran7.Results.TimeSerieViewer;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    /// <summary>
    /// The jobs the result commands start on a loaded HE7 result: the result reports, the result
    /// viewer and the curves of an element.
    /// </summary>
    public class He7ResultJobsTests
    {
        [Fact]
        public void The_result_reports_of_the_chosen_result_types_show_what_the_result_database_holds()
        {
            using (var fixture = new He7ProjectFixture())
            using (var owner = new Form())
            {
                LoadResult(fixture);
                // Gives the application the handle of a real form as its window handle.
                fixture.Host.Application.WindowHandle = owner.Handle.ToInt32();
                var shown = new List<string>();
                // A Windows Forms timer ticks through the message loop of the thread that made it.
                // The modal dialogs of Generate run their own message loop, so the handler can
                // inspect and answer them while Generate is still blocked.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a copy first, because closing a form removes it from
                    // Application.OpenForms while the loop is still running.
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        if (form is FOGCheckingForm)
                        {
                            // From the checking form the handler records its checked entries as
                            // one comma-joined string, then accepts the form so the workflow goes
                            // on.
                            shown.Add(string.Join(",", form.Controls.OfType<CheckedListBox>().Single().CheckedItems.Cast<object>()));
                            ((Button)form.AcceptButton).PerformClick();
                        }
                        else
                        {
                            // For any other modal form the handler reads its text from the private
                            // msgbox_text field. The ?. gives null when the form has no such
                            // field.
                            shown.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                new FogResultReportsWorkflow(fixture.Structure).Generate();
                // The timer is disposed only after Generate returns, so dialogs keep being
                // answered until the workflow ends.
                timer.Dispose();

                // The expected order is the chosen result type first, then the message naming
                // program and version. Trim removes surrounding whitespace, and ?. lets a null
                // text through.
                Assert.Equal(new[] { "Regen - EXTRAN", "EXTRAN 7.0" }, shown.Select(text => text?.Trim()));
            }
        }

        [Fact]
        public void The_result_viewer_shows_the_current_result_database_with_its_first_result_type_active()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string database = LoadResult(fixture);
                // Registering the viewer's assembly lets the host find the dockable window by its
                // GUID. Format "B" writes the GUID inside braces.
                fixture.Host.Registrar.Register(new[] { typeof(He7ViewerManagerWindow).Assembly });

                fixture.Structure.Simulation.ResultManager.OpenTimeSeriesViewer();

                IDockableWindow window = fixture.Host.Application.GetDockableWindow(new UIDClass { Value = typeof(He7ViewerManagerWindow).GUID.ToString("B") });
                Assert.True(window.IsVisible());
                var viewer = (He7ViewerManagerWindow)window.UserData;
                // The viewer is expected to open the same file LoadResult imported, with EXTRAN as
                // the active type.
                Assert.Equal(database, viewer.NativeResultManager.DatabasePath);
                Assert.Equal("EXTRAN", viewer.NativeResultManager.ActiveResultType);
                Assert.Equal("EXTRAN-MAX", viewer.Controls.OfType<ComboBox>().Single().Text);
            }
        }

        [Fact]
        public void The_curve_of_a_manhole_shows_as_a_graph_of_its_water_levels_over_the_time()
        {
            using (var fixture = new He7ProjectFixture())
            {
                LoadResult(fixture);

                // Asks for the manhole curve of S1.
                fixture.Structure.Simulation.ResultManager.ShowTimeSeries(new FogTimeSeriesDescription(0, 0, "Manhole", "", ""), "S1");

                var graphs = (IDataGraphCollection)fixture.Host.Application.Document;
                // The newest graph is the last one in the collection.
                var graph = (IDataGraphT)graphs.get_DataGraph(graphs.DataGraphCount - 1);
                Assert.Equal("TS_S1_Regen_WL", graph.Name);
                var series = (SeriesPropertiesClass)graph.get_Series(0);
                // LoadResult writes S1's rows out of time order and mixed with a row for S2. The
                // expected values come only from S1 and are sorted by time: 10.5 at Start, 11.25
                // five minutes later and 10.75 after ten minutes.
                Assert.Equal(new[] { 10.5, 11.25, 10.75 }, series.Values.Select(v => v.Value));
                Assert.Equal(Start.AddMinutes(5), series.Values[1].Key);
            }
        }

        [Fact]
        public void The_viewers_curves_show_the_curves_of_the_manholes_checked_in_its_tree()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10);
                fixture.AddManhole("S2", 10, 0, 9);
                LoadResult(fixture);
                fixture.Host.Registrar.Register(new[] { typeof(He7ViewerManagerWindow).Assembly });
                fixture.Structure.Simulation.ResultManager.OpenTimeSeriesViewer();
                var viewer = (He7ViewerManagerWindow)fixture.Host.Application.GetDockableWindow(new UIDClass { Value = typeof(He7ViewerManagerWindow).GUID.ToString("B") }).UserData;
                // The first child of the first root node is expected to list the project's
                // manholes by ID.
                TreeNode manholes = viewer.TreeView.TreeViewControl.Nodes[0].Nodes[0];
                Assert.Equal(new[] { "S1", "S2" }, manholes.Nodes.Cast<TreeNode>().Select(node => node.Text));

                // Only S1 is checked, so the button is expected to draw exactly one graph, with
                // the same values as the direct request.
                manholes.Nodes[0].Checked = true;
                viewer.Controls.OfType<Button>().Single(button => button.Name == "btnCurves").PerformClick();

                var graphs = (IDataGraphCollection)fixture.Host.Application.Document;
                var graph = (IDataGraphT)graphs.get_DataGraph(graphs.DataGraphCount - 1);
                Assert.Equal("TS_S1_Regen_WL", graph.Name);
                Assert.Equal(new[] { 10.5, 11.25, 10.75 }, ((SeriesPropertiesClass)graph.get_Series(0)).Values.Select(v => v.Value));
            }
        }

        [Fact]
        public void An_element_whose_curves_the_result_database_does_not_hold_is_reported()
        {
            using (var fixture = new He7ProjectFixture())
            {
                LoadResult(fixture);

                // H1 has no rows in the pipe curve table, which holds only P1, so the request is
                // expected to fail.
                Assert.Throws<InvalidOperationException>(() =>
                    fixture.Structure.Simulation.ResultManager.ShowTimeSeries(new FogTimeSeriesDescription(0, 0, "Pipe", "", ""), "H1"));
            }
        }

        [Fact]
        public void A_click_with_the_time_series_tool_shows_the_curves_of_the_manhole_or_pipe_under_it()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 50, 0, 9);
                fixture.AddPipe("P1", s1, s2);
                // The manholes lie on the x axis at 0, 50 and 100. P1 runs from S1 to S2 and P2
                // from S2 to S3.
                fixture.AddPipe("P2", s2, fixture.AddManhole("S3", 100, 0, 8));
                LoadResult(fixture);
                ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -10, YMin = -50, XMax = 110, YMax = 50 };
                var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(typeof(TimeSeriesViewerTool).FullName).ClsidText);
                var tool = (ITool)item.EnsureCommand();
                // Calls the protected OnClicked of the command base class, which activates the
                // tool before the clicks.
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
                var graphs = (IDataGraphCollection)fixture.Host.Application.Document;
                var shown = new List<string>();

                fixture.Answer("NoDialogExpected", dialog => { }, () =>
                {
                    // (0,0) lies on S1. (25,0) is halfway along P1. (50,40) is 40 above S2, and
                    // the test expects it to hit nothing.
                    foreach (double[] click in new[] { new[] { 0.0, 0.0 }, new[] { 25.0, 0.0 }, new[] { 50.0, 40.0 } })
                    {
                        // Counting the graphs before each click lets the loop record only the
                        // names of graphs that click added.
                        int count = graphs.DataGraphCount;
                        ((IMxApplication)fixture.Host.Application).Display.DisplayTransformation.FromMapPoint(GeometryUtils.CreatePointAsIs(click[0], click[1]), out int x, out int y);
                        tool.OnMouseDown(1, 0, x, y);
                        tool.OnMouseUp(1, 0, x, y);
                        shown.Add(string.Join(",", Enumerable.Range(count, graphs.DataGraphCount - count).Select(i => ((IDataGraphT)graphs.get_DataGraph(i)).Name)));
                    }
                });

                // Expects the fixture's output to stay empty through all three clicks.
                Assert.Equal(string.Empty, fixture.Output.ToString());
                // A manhole click gives one water level graph. A pipe click gives two graphs, flow
                // and velocity. A click on empty map gives no graph and records an empty string.
                Assert.Equal(new[] { "TS_S1_Regen_WL", "TS_P1_Regen_Q,TS_P1_Regen_V", "" }, shown);
            }
        }

        /// <summary>
        /// A fixed start time makes the expected time keys the same on every run.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 5, 1, 12, 0, 0);

        /// <summary>
        /// Imports and loads a native result database of the maximum of an EXTRAN run: the curve of
        /// manhole S1, three water levels five minutes apart, and of pipe P1, its flow and velocity.
        /// </summary>
        private static string LoadResult(He7ProjectFixture fixture)
        {
            var data = new DataSet("Ergebnisse");
            DataTable programs = data.Tables.Add("PROGINFO");
            programs.Columns.Add("PROGRAMM", typeof(string));
            programs.Columns.Add("VERSION", typeof(string));
            programs.Columns.Add("FUNKTION", typeof(string));
            programs.Rows.Add("EXTRAN", "7.0", "Maximum");
            DataTable curves = data.Tables.Add("GANGLINIEKNOTEN");
            curves.Columns.Add("bezeichnung", typeof(string));
            curves.Columns.Add("zeitpunkt", typeof(DateTime));
            curves.Columns.Add("wasserstand", typeof(double));
            // S1's rows are written in the order +5, 0, +10 minutes, and S2's row comes between
            // them. The curve tests use this to check that readers sort by time and filter by ID.
            curves.Rows.Add("S1", Start.AddMinutes(5), 11.25);
            curves.Rows.Add("S1", Start, 10.5);
            curves.Rows.Add("S2", Start, 1.0);
            curves.Rows.Add("S1", Start.AddMinutes(10), 10.75);
            DataTable pipeCurves = data.Tables.Add("GANGLINIEKANTE");
            pipeCurves.Columns.Add("bezeichnung", typeof(string));
            pipeCurves.Columns.Add("zeitpunkt", typeof(DateTime));
            pipeCurves.Columns.Add("durchfluss", typeof(double));
            pipeCurves.Columns.Add("geschwindigkeit", typeof(double));
            // P1 has one row with both flow and velocity. This gives the tool test its two pipe
            // graphs. H1 and P2 have no rows.
            pipeCurves.Rows.Add("P1", Start, 0.2, 0.8);
            string path = Path.Combine(fixture.ProjectFolder, "Regen.idbr");
            data.WriteXml(path, XmlWriteMode.WriteSchema);
            using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                fixture.Structure.Simulation.ResultManager.ImportResult(path, new ResultImportOptions { LoadResultsImmediately = true });
            }
            // The path is returned so the viewer test can compare it with the database the viewer
            // opened.
            return path;
        }
    }
}
