/*
 * Exercises the viewer's map-element context menu, diagram matching and view-definition loading
 * against a small results database. Each test instance gets its own temporary folder. OpenDatabase
 * writes a GANGLINIE table there as XML with its schema and opens it through the shared
 * ViewerManager, using the inline view definition. Tests that build WinForms menus and controls
 * run their body through InSta. The view-definition test points the static
 * ConfigFile.PathConfigfiles at the folder and clears it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using C1.Win.Chart;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Gis;
using HE_Viewer.MapElements;
using Xunit;

namespace FOG.Tests.ViewerCore
{
    public class ViewerMenuTests : IDisposable
    {
        /// <summary>
        /// Two diagrams are defined here, for element types 1 and 2, and two infos, for element
        /// types -1 and 1. The tests below depend on these type numbers.
        /// </summary>
        private const string Config = @"<Viewdefinition>
  <Tabelle Name=""GANGLINIE"" Objekttyp=""Knoten"" />
  <Netzansicht>
    <Knoten>
      <Diagramm DisplayName=""Wasserstand"" InternerName=""WSP"" Elementtyp=""1"">
        <SQL>SELECT WERT, ZEIT FROM GANGLINIE WHERE NAME = '@1'</SQL>
      </Diagramm>
      <Diagramm DisplayName=""Abfluss"" InternerName=""Q"" Elementtyp=""2"">
        <SQL>SELECT WERT, ZEIT FROM GANGLINIE WHERE NAME = '@1'</SQL>
      </Diagramm>
      <Info DisplayName=""Stammdaten"" Elementtyp=""-1""><SQL>SELECT NAME, WERT FROM GANGLINIE WHERE NAME = '@1'</SQL></Info>
      <Info DisplayName=""Lage"" Elementtyp=""1""><SQL>SELECT NAME FROM GANGLINIE WHERE NAME = '@1'</SQL></Info>
    </Knoten>
  </Netzansicht>
</Viewdefinition>";

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh folder and
        /// no files are shared between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));

        public ViewerMenuTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive because the folder holds the database file and any config
            // files a test writes.
            Directory.Delete(dir, true);
        }

        private DatenbankManager OpenDatabase()
        {
            // S1 gets three rows five minutes apart and S2 one row with WERT 9. The chart values
            // and the unit-reference query below rely on these numbers.
            var data = new DataSet("Ergebnis");
            var gl = data.Tables.Add("GANGLINIE");
            gl.Columns.Add("NAME", typeof(string));
            gl.Columns.Add("WERT", typeof(double));
            gl.Columns.Add("ZEIT", typeof(DateTime));
            var t0 = new DateTime(2020, 6, 1, 12, 0, 0);
            gl.Rows.Add("S1", 1.5, t0);
            gl.Rows.Add("S1", 2.5, t0.AddMinutes(5));
            gl.Rows.Add("S1", 2.0, t0.AddMinutes(10));
            gl.Rows.Add("S2", 9.0, t0);
            string file = Path.Combine(dir, "lauf.idbr");
            // Writing the schema keeps the column types, so WERT reads back as double and ZEIT as
            // DateTime.
            data.WriteXml(file, XmlWriteMode.WriteSchema);
            var config = new XmlDocument();
            config.LoadXml(Config);
            return ViewerManager.Manager.OpenDatenbank(file, new ViewModus("EXTRAN", config));
        }

        /// <summary>
        /// WinForms menus and controls need a single-threaded-apartment thread. An exception thrown
        /// there would not fail the test, so it is caught, checked after Join, and rethrown on the
        /// test thread with the original text.
        /// </summary>
        private static void InSta(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception(error.ToString(), error);
            }
        }

        [Fact]
        public void Map_element_menu_opens_the_curve_of_the_element_as_a_graph()
        {
            InSta(() =>
            {
                var db = OpenDatabase();
                UcBasis placed = null;
                // Captures the control the menu click produces, so the test can inspect it without
                // showing it.
                ViewerManager.Manager.ucTreeView.UcManagerDelegate = uc => placed = uc;
                var element = new MapElement { Name = "S1", ElementTypNummer = 1, Diagramme = db.GetListeAllerKnotenDiagramme() };

                ContextMenuStrip menu = MapMenuHandler.CreateContextMenu(element);

                // Only the diagram made for element type 1 is offered.
                Assert.Equal(new[] { "Wasserstand" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                // Clicking the entry runs the same handler a user's click would.
                menu.Items[0].PerformClick();

                var graph = Assert.IsType<UcShowGraph>(placed);
                Assert.Equal("Wasserstand - S1", graph.Text);
                // Chart is not public, so the test reads it through reflection.
                var chart = (FlexChart)typeof(UcShowGraph).GetProperty("Chart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graph);
                // These are the three S1 values in row order. The S2 row is not included.
                Assert.Equal(new[] { 1.5, 2.5, 2.0 }, chart.Series[0].GetValues(0));
                // The graph is registered in the database's window list, so the test disposes it
                // itself.
                Assert.Contains(graph, db.fensterListe);
                graph.Dispose();
            });
        }

        [Fact]
        public void The_free_viewer_offers_a_single_menu_entry_and_no_show_all()
        {
            InSta(() =>
            {
                var db = OpenDatabase();
                var element = new MapElement { Name = "S1", ElementTypNummer = 1, Diagramme = db.GetListeAllerKnotenDiagramme(), MenuInfoNodes = db.GetListeAllerKnotenInfos() };

                ContextMenuStrip menu = MapMenuHandler.CreateContextMenu(element);

                // Only the type -1 info appears. The type-1 info Lage, the Wasserstand diagram and
                // any show-all entry are absent.
                Assert.Equal(new[] { "Stammdaten" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            });
        }

        [Fact]
        public void A_diagram_fits_by_element_type_and_by_the_program_of_the_database()
        {
            var doc = new XmlDocument();
            // Elementtyp holds a comma-separated list with a space after the comma.
            doc.LoadXml(@"<Diagramm Elementtyp=""1, 3"" Programm=""EXTRAN"" />");
            var extran = new ViewModus("EXTRAN", null);

            Assert.True(HelperClass.CheckDiagramPassend(doc.DocumentElement, 3, extran));
            Assert.False(HelperClass.CheckDiagramPassend(doc.DocumentElement, 2, extran));
            // Type 1 is in the list, but the program differs, so the diagram does not fit.
            Assert.False(HelperClass.CheckDiagramPassend(doc.DocumentElement, 1, new ViewModus("MESSDATEN", null)));
        }

        [Fact]
        public void View_definition_is_read_with_its_includes_archive_tables_and_units()
        {
            var db = OpenDatabase();
            // Expected results: the Archiv query yields S2. The Q unit's text comes from its
            // Select, which also yields S2 because only S2 has WERT 9. H uses its literal text m.
            // The non-embedded include is read as Knoten.xml from the same folder.
            File.WriteAllText(Path.Combine(dir, "EXTRAN.view.config.xml"), @"<Viewdefinition>
  <Archiv><Input>SELECT NAME FROM GANGLINIE WHERE NAME = 'S2'</Input></Archiv>
  <UnitReference Name=""Q"" Select=""SELECT NAME FROM GANGLINIE WHERE WERT = 9"" />
  <UnitReference Name=""H"">m</UnitReference>
  <Include Embedded=""false"">Knoten.xml</Include>
</Viewdefinition>");
            File.WriteAllText(Path.Combine(dir, "Knoten.xml"), "<Viewdefinition><Tabelle Name=\"GANGLINIE\" Objekttyp=\"Knoten\" /></Viewdefinition>");
            ConfigFile.PathConfigfiles = dir;
            try
            {
                var modus = ConfigFile.ReadConfig(db.DB, new ViewModus("EXTRAN", null), "EXTRAN");

                Assert.Equal(new[] { "S2" }, modus.ArchivInput);
                Assert.Equal("S2", modus.GetUnitReference("Q").Text);
                Assert.Equal("m", modus.GetUnitReference("H").Text);
                Assert.NotNull(modus.Config.SelectSingleNode("/Viewdefinition/Tabelle[@Name='GANGLINIE']"));
                // No KOSIM config file exists in the folder, so reading it returns null.
                Assert.Null(ConfigFile.ReadConfig(db.DB, new ViewModus("KOSIM", null), "KOSIM"));
            }
            finally
            {
                // Clearing the static path keeps later tests from looking in this folder after it
                // is deleted.
                ConfigFile.PathConfigfiles = string.Empty;
            }
        }
    }
}
