/*
 * Tests the editor windows for time series, tabular data and cross sections by driving their
 * Windows Forms controls directly. AddRow stores a feature whose multipoint shape carries the
 * object's value table, one point per table row. EditAndSave opens the editor on an id, writes one
 * grid cell and clicks the save button, capturing what OnChangeDatabase reports. Each test then
 * loads a fresh workspace over the same structure, reads the stored points back and checks both
 * the changed coordinate and the reported type and id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    /// <summary>
    /// The editor windows of the special objects of an HE7 project (time series, tabular data, cross
    /// sections): each shows the object asked for, and a value changed in its grid is stored by Save.
    /// </summary>
    public class He7SpecialObjectEditorsTests
    {
        [Fact]
        public void The_time_series_editor_stores_a_changed_level_of_an_outlets_tide_series()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Points (0, 1.5) and (1, 2); the edit at row 1, column 1 replaces the second
                // point's Y, so the stored levels become 1.5 and 2.25.
                AddRow(fixture, "TimeSeriesSet", "Tide1", (short)TimeSeriesTypes.OutletLevelHours, new[] { 0.0, 1.5, 0 }, new[] { 1.0, 2.0, 0 });

                string changed = EditAndSave(fixture.Structure.TimeSeriesSet.Editor, "Tide1", 1, 1, 2.25);

                var workspace = new He7TimeSeriesWorkspace();
                workspace.Initialize(fixture.Structure);
                workspace.LoadData();
                IFogDatabaseTableBasedSpecialItem tide = workspace[TimeSeriesTypes.OutletLevelHours].Items.GetById("Tide1");
                Assert.Equal(new[] { 1.5, 2.25 }, tide.TableValues.Select(point => point.ToEsriPoint().Y));
                // The expected text is the type and the id joined by a space, as the handler in
                // EditAndSave builds it.
                Assert.Equal("1 Tide1", changed);
            }
        }

        [Fact]
        public void The_tabular_data_editor_stores_a_changed_output_of_a_pump_curve()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The on/off points hold the levels in X and Y, the output in Z.
                AddRow(fixture, "TabularData", "P1", (short)TabularDataTypes.PumpingCurveOnOff, new[] { 2.0, 1.0, 0.05 }, new[] { 3.0, 2.0, 0.1 });

                // Grid row 0, column 0 maps to the first point's Z, so 0.05 becomes 0.07 while the
                // second point keeps 0.1.
                string changed = EditAndSave(fixture.Structure.TabularData.Editor, "P1", 0, 0, 0.07);

                var workspace = new He7TabularDataWorkspace();
                workspace.Initialize(fixture.Structure);
                workspace.LoadData();
                IFogDatabaseTableBasedSpecialItem curve = workspace[TabularDataTypes.PumpingCurveOnOff].Items.GetById("P1");
                Assert.Equal(new[] { 0.07, 0.1 }, curve.TableValues.Select(point => point.ToEsriPoint().Z));
                Assert.Equal("3 P1", changed);
            }
        }

        [Fact]
        public void The_cross_section_editor_stores_a_moved_point_of_an_original_section_and_shows_special_ones_read_only()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Cross-section rows get no type; AddRow writes their id into CrossSectionId
                // instead.
                AddRow(fixture, "SpecialCrossSection", "S1", null, new[] { 0.0, 0.0, 0 }, new[] { 0.5, 0.5, 0 });
                AddRow(fixture, "OriginalCrossSection", "Q1", null, new[] { 0.0, 1.0, 0 }, new[] { 0.5, 0.0, 0 }, new[] { 1.0, 1.0, 0 });
                IFogSpecificDatasetEditor editor = fixture.Structure.CrossingSections.Editor;

                // S1 is opened first to check that a special section's grid is read-only, then the
                // same editor instance is reused for the original section Q1.
                editor.ShowWindow("S1");
                Assert.True(Grid(editor).ReadOnly);
                // Row 1, column 1 is Q1's middle point's Y, moved from 0.0 to 0.25 while the outer
                // points keep 1.0.
                string changed = EditAndSave(editor, "Q1", 1, 1, 0.25);

                var workspace = new He7CrossSectionWorkspace();
                workspace.Initialize(fixture.Structure);
                workspace.LoadData();
                IHe7CrossSection section = workspace[CrossSectionClassType.Original].Items.GetById("Q1");
                Assert.Equal(new[] { 1.0, 0.25, 1.0 }, section.TableValues.Select(point => point.ToEsriPoint().Y));
                Assert.Equal("1 Q1", changed);
            }
        }

        /// <summary>
        /// Shows the object, types the value into its grid, saves; gives what OnChangeDatabase told.
        /// </summary>
        private static string EditAndSave(IFogSpecificDatasetEditor editor, string id, int row, int column, double value)
        {
            // Stays null if no OnChangeDatabase event fires during the save.
            string changed = null;
            // The handler is attached before ShowWindow so it catches the event raised by the save
            // click.
            editor.OnChangeDatabase += (type, changedId) => changed = type + " " + changedId;
            editor.ShowWindow(id);
            // DataGridView indexes as [column, row], so the arguments are swapped relative to this
            // method's signature.
            Grid(editor)[column, row].Value = value;
            // The save button is found by its control name anywhere in the nested control tree;
            // Single fails the test if there is none or more than one.
            Controls((Control)editor).OfType<Button>().Single(button => button.Name == "btnSave").PerformClick();
            return changed;
        }

        /// <summary>
        /// Single fails the test unless the editor holds exactly one grid, at any depth.
        /// </summary>
        private static DataGridView Grid(IFogSpecificDatasetEditor editor) =>
            Controls((Control)editor).OfType<DataGridView>().Single();

        /// <summary>
        /// Walks the control tree depth first, each child before its own descendants, so controls
        /// nested in panels or splitters are included.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Controls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

        /// <summary>
        /// A row of the element named by the id, its table of values as the points of its shape.
        /// </summary>
        private static void AddRow(He7ProjectFixture fixture, string elementName, string id, short? type, params double[][] points)
        {
            IFogElement element = fixture.Structure[elementName];
            IFeature row = element.ESRIFeatureClass.CreateFeature();
            element.SetRowValue(row, element.Fields.IDFieldName, id);
            // Time-series and tabular rows carry a Type code; cross-section rows repeat the id in
            // CrossSectionId instead.
            if (type != null)
                element.SetRowValue(row, "Type", type.Value);
            else
                element.SetRowValue(row, "CrossSectionId", id);
            // Both the collection and each point are made Z-aware so the third value of every
            // point can be stored as Z.
            IPointCollection shape = new MultipointClass();
            ((IZAware)shape).ZAware = true;
            // Type.Missing fills AddPoint's optional before and after arguments, so each point is
            // appended at the end in the given order.
            object missing = Type.Missing;
            foreach (double[] point in points)
            {
                IPoint esriPoint = new PointClass();
                ((IZAware)esriPoint).ZAware = true;
                esriPoint.PutCoords(point[0], point[1]);
                esriPoint.Z = point[2];
                shape.AddPoint(esriPoint, ref missing, ref missing);
            }
            row.Shape = (IGeometry)shape;
            row.Store();
        }
    }
}
