/*
 * Tests the export of a sewer model into a kdtx XML file and two of the export's internal helpers.
 * Each export test builds an in-memory model of structures, catchments and links and writes a
 * result database as a DataSet XML file into a temp folder of its own. It then calls the private
 * WriteProjektInt with null arguments and reads the written XML back, looking rows up by their
 * Bezeichnung element. The link check and the flow-time helper are reached by reflection, and the
 * export dialog is driven on its own STA thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Export;
using Xunit;

namespace FOG.Tests.KosimExport
{
    public class KosimExportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder; xUnit creates a new instance per test and calls
        /// Dispose afterwards, so each test's files are deleted.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kosim-" + Guid.NewGuid().ToString("N"));

        public KosimExportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a minimal result database: PROGINFO names the program that produced it, and
        /// BAUWERKMAX holds, per structure name, a throttle volume and a duration. WriteSchema
        /// keeps the column types in the file.
        /// </summary>
        private string WriteResultDatabase(string programm, params object[][] bauwerkMax)
        {
            var data = new DataSet("Ergebnis");
            var info = data.Tables.Add("PROGINFO");
            info.Columns.Add("PROGRAMM", typeof(string));
            info.Rows.Add(programm);
            var max = data.Tables.Add("BAUWERKMAX");
            max.Columns.Add("NAME", typeof(string));
            max.Columns.Add("VOLUMENDROSSELABFLUSS", typeof(double));
            max.Columns.Add("DAUERDROSSELABFLUSS", typeof(double));
            foreach (var row in bauwerkMax)
            {
                max.Rows.Add(row);
            }
            string path = Path.Combine(dir, "ergebnis.idbr");
            data.WriteXml(path, XmlWriteMode.WriteSchema);
            return path;
        }

        private static BauwerkDO Bauwerk(ExtranSystem system, string name, EMWBauwerkArtDWAA166 art, double volumen, double x, double y)
        {
            var bw = system.CreateEntity<BauwerkDO>();
            bw.Name = name;
            bw.ArtDWAA166 = art;
            bw.VolumenBauwerk = volumen;
            bw.XKoordinate = x;
            bw.YKoordinate = y;
            return bw;
        }

        /// <summary>
        /// Adds a link from the structure to the successor named; a link to its own name is a self
        /// link, which the export drops.
        /// </summary>
        private static void Link(BauwerkDO from, string to, double fliesszeit = 0)
        {
            from.ListRefs.Add(new BauwerkVorgaengerNachfolgerDO { Bauwerk = from.Name, BauwerkRef = from, BauwerkVorgaengerNachfolger = to, Fliesszeit = fliesszeit });
        }

        /// <summary>
        /// Single fails the test if the table has no row, or several rows, with that name.
        /// </summary>
        private static XElement Row(XDocument doc, string table, string name)
        {
            return doc.Root.Elements(table).Single(e => (string)e.Element("Bezeichnung") == name);
        }

        [Fact]
        public void Export_writes_structures_throttle_values_and_links_to_the_kdtx_file()
        {
            var system = new ExtranSystem();
            var rue = Bauwerk(system, "RUE1", EMWBauwerkArtDWAA166.Regenueberlauf, 200, 100, 50);
            var rrb = Bauwerk(system, "RRB1", EMWBauwerkArtDWAA166.Regenrueckhaltebecken1D, 50, 200, 60);
            Bauwerk(system, "KA1", EMWBauwerkArtDWAA166.Klaerwerk, 0, 400, 70);
            Link(rue, "KA1", 12);
            Link(rrb, "RRB1");
            // OTHER matches no structure in the model; the error count is still expected to stay
            // 0.
            string idbr = WriteResultDatabase("EXTRAN", new object[] { "RUE1", 120.0, 10.0 }, new object[] { "RRB1", 90.0, 0.0 }, new object[] { "OTHER", 1.0, 1.0 });
            string kdtx = Path.Combine(dir, "export.kdtx");

            var export = new Export(system, kdtx, idbr);
            // WriteProjektInt is non-public, so it is invoked through reflection with null for
            // both arguments; its bool result is expected to be true.
            bool ok = (bool)typeof(Export).GetMethod("WriteProjektInt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, null });

            Assert.True(ok);
            // ErrorCount is read on the type, so its value is shared rather than held by this
            // export instance.
            Assert.Equal(0, Export.ErrorCount);
            var doc = XDocument.Load(kdtx);
            Assert.Equal("7.5", (string)doc.Root.Attribute("Version"));
            Assert.Equal("DBF4", (string)doc.Root.Attribute("Format"));

            var mwb = Row(doc, "Mischwasserbauwerk", "RUE1");
            // 120 / 10 * 1000 / 60 = 200; a square floor plan of 200 / 2 m depth is 10 m wide.
            Assert.Equal("200", (string)mwb.Element("DrosselleistungKonstant"));
            Assert.Equal("10", (string)mwb.Element("Laenge"));
            Assert.Equal("0", (string)mwb.Element("mischwasserbauwerktyp"));
            var becken = Row(doc, "Regenrueckhaltebecken", "RRB1");
            Assert.Equal("True", (string)becken.Element("BeckenOffen"));
            // RRB1's duration is 0, and the expected throttle is 0 rather than the result of
            // dividing 90 by it.
            Assert.Equal("0", (string)becken.Element("DrosselleistungKonstantDrossel1"));
            var ka = Row(doc, "Klaeranlage", "KA1");

            // The structure drains through a transport section into the plant; self links are dropped.
            var transport = Row(doc, "Transport", "TxV_RUE1_KA1");
            Assert.Equal((string)ka.Element("id"), (string)transport.Element("IDZiel"));
            Assert.Equal("12", (string)transport.Element("Fliesszeit"));
            Assert.Equal((string)transport.Element("id"), (string)mwb.Element("IDZiel"));
            Assert.Single(doc.Root.Elements("Transport"));
        }

        [Fact]
        public void Link_check_reports_several_successors_and_missing_structures()
        {
            var system = new ExtranSystem();
            var a = Bauwerk(system, "A", EMWBauwerkArtDWAA166.Regenueberlauf, 0, 0, 0);
            var b = Bauwerk(system, "B", EMWBauwerkArtDWAA166.Regenueberlauf, 0, 0, 0);
            Link(a, "B");
            Link(a, "X");
            Link(b, "B");
            // The helper is looked up by its full name in the export's assembly and called as a
            // static method.
            var check = typeof(Export).Assembly.GetType("Evdania.Kosim.Export.VerknuepfungsHelper").GetMethod("CheckVerknupfungen");

            // The second parameter is passed by reference: Invoke writes the messages back into
            // args[1], which is read afterwards.
            var args = new object[] { system.GetList<BauwerkDO>(), string.Empty };
            bool ok = (bool)check.Invoke(null, args);

            Assert.False(ok);
            string[] lines = ((string)args[1]).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // A has two successors, B and X, and X is not a structure; B's link to itself is
            // neither of these faults and is not reported.
            Assert.Equal(new[] { "Bauwerk A hat 2 Nachfolger.", "Nachfolger X von Bauwerk A ist nicht vorhanden." }, lines);

            // A list with only B passes, because its one successor exists.
            args = new object[] { new List<BauwerkDO> { b }, string.Empty };
            Assert.True((bool)check.Invoke(null, args));
        }

        [Fact]
        public void Catchment_flow_time_is_the_area_weighted_mean_of_its_areas()
        {
            var bw = new BauwerkDO { Id = 17, Name = "B" };
            var ap = new AbflussParameterDO { Name = "X" };
            var euler = new FlaecheDO { Groesse = 2, BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Euler, AnzahlSpeicher = 4, Schwerpunktlaufzeit = 5 };
            var given = new FlaecheDO { Groesse = 3, BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.EingabeFluesszeiten, FliesszeitOberflaeche = 10 };
            var noStore = new FlaecheDO { Groesse = 5, BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Euler, AnzahlSpeicher = 0, Schwerpunktlaufzeit = 9 };
            var type = typeof(Export).Assembly.GetType("Evdania.Kosim.Export.GebietFlaecheHelper");

            // The constructor takes the areas, the runoff parameter set and the structure.
            object helper = Activator.CreateInstance(type, new List<FlaecheDO> { euler, given, noStore }, ap, bw);

            // (2 * 5 / (0.25 * 4) + 3 * 10 + 0) / (2 + 3 + 5) = 4.0; an area without stores adds size only.
            Assert.Equal(4.0, (double)type.GetProperty("Fliesszeit").GetValue(helper));
            Assert.Equal(10.0, (double)type.GetProperty("FlaechenGroesse").GetValue(helper));
            // The area name joins A, the structure id 17 and the parameter set name X.
            Assert.Equal("A17_X", (string)type.GetProperty("NameFlaeche").GetValue(helper));
            // The helper writes the computed flow time back into the Euler area, 5 / (0.25 * 4) =
            // 5, and leaves the area without stores at null.
            Assert.Equal(5.0, euler.FliesszeitOberflaeche);
            Assert.Null(noStore.FliesszeitOberflaeche);
        }

        [Fact]
        public void Export_of_a_catchment_writes_its_areas_outer_catchments_and_dry_weather_loads()
        {
            var system = new ExtranSystem();
            system.CreateEntity<StoffgroesseDO>().Name = "CSB";
            var bw = Bauwerk(system, "RUE1", EMWBauwerkArtDWAA166.Regenueberlauf, 200, 100, 50);
            bw.Id = 5;
            var ezg = system.CreateEntity<EinzugsgebietDO>();
            ezg.Name = "EZG1";
            ezg.Id = 9;
            bw.EinzugsgebietRef = ezg;
            // A sealed-area parameter set; the export is expected to write it as a
            // ParametersatzAbflussBefestigt row named Dach.
            var dach = new AbflussParameterDO { Name = "Dach", Typ = ETypFlaechenArt.Befestigt, SpeicherkonstanteKonstant = true };
            ezg.ListRefs.Add(new FlaecheDO { Groesse = 2, ParametersatzRef = dach, BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.EingabeFluesszeiten, FliesszeitOberflaeche = 10 });
            var siedlung = new TeileinzugsgebietDO { Schmutzwasserabfluss = 0.004 };
            siedlung.Stoffzuordnung.Add(new StoffzuordnungDO { Stoff = "CSB", Konzentration = 600 });
            ezg.ListRefs.Add(new RohrDO { Name = "R1", Einzugsgebiet = 2, TeileinzugsgebietRef = siedlung });
            var ag = new AussengebietDO { Name = "AG1", HoeheOben = 110, HoeheUnten = 100, FliessLaenge = 500, BasisZufluss = 0.02, XKoordinate = 90, YKoordinate = 40 };
            ag.Tabelle.Add(new Evdania.Basestructures.EvdaniaKeyValuePair<double, double>(70, 3));
            ezg.ListRefs.Add(ag);
            string kdtx = Path.Combine(dir, "ezg.kdtx");

            var export = new Export(system, kdtx, WriteResultDatabase("EXTRAN"));
            typeof(Export).GetMethod("WriteProjektInt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, null });

            Assert.Equal(0, Export.ErrorCount);
            var doc = XDocument.Load(kdtx);
            var gebiet = Row(doc, "Gebiet", "EZG1");
            // The catchment drains into transport TxG_9, named after catchment id 9, and that
            // transport drains into RUE1.
            var gebietTransport = Row(doc, "Transport", "TxG_9");
            Assert.Equal((string)gebietTransport.Element("id"), (string)gebiet.Element("IDZiel"));
            Assert.Equal((string)Row(doc, "Mischwasserbauwerk", "RUE1").Element("id"), (string)gebietTransport.Element("IDZiel"));

            // The area name A5_Dach joins the structure id 5 and the parameter set name.
            var flaeche = Row(doc, "Flaeche", "A5_Dach");
            Assert.Equal("2", (string)flaeche.Element("Flaeche"));
            Assert.Equal("10", (string)flaeche.Element("FliesszeitOberflaeche"));
            Assert.Equal((string)Row(doc, "ParametersatzAbflussBefestigt", "Dach").Element("id"), (string)flaeche.Element("IDParametersatzAbfluss"));

            // Pipe flow 2 * 0.004 = 0.008 carries 600 mg/l CSB.
            var tw = doc.Root.Elements("ParametersatzTWAbflussspende").Single();
            Assert.Equal("0.01", (string)tw.Element("SpezifischerWasserverbrauch"));
            Assert.Equal((string)tw.Element("id"), (string)gebiet.Element("IDParametersatzTWAbflussspende"));
            Assert.Equal("600", (string)doc.Root.Elements("StoffTWElement").Single().Element("Verschmutzung"));

            // Slope (110 - 100) / 500 in percent; the natural parameter set is named after CN and base runoff * 100.
            var aussen = Row(doc, "Aussengebiet", "AG1");
            Assert.Equal("2", (string)aussen.Element("Gefaelle"));
            // The outer catchment's area is named AG1_FL_1 and points back to it through IDGebiet.
            var teil = Row(doc, "Flaeche", "AG1_FL_1");
            Assert.Equal((string)aussen.Element("id"), (string)teil.Element("IDGebiet"));
            // In APN_70_2, 70 is the key of the outer catchment's table entry and 2 is its base
            // inflow 0.02 * 100.
            Assert.Equal((string)Row(doc, "ParametersatzAbflussNatuerlich", "APN_70_2").Element("id"), (string)teil.Element("IDParametersatzAbfluss"));
        }

        [Fact]
        public void Export_with_load_categories_writes_a_combined_area_once()
        {
            var system = new ExtranSystem();
            var bw = Bauwerk(system, "RUE1", EMWBauwerkArtDWAA166.Regenueberlauf, 200, 100, 50);
            bw.Id = 5;
            var ezg = system.CreateEntity<EinzugsgebietDO>();
            ezg.Name = "EZG1";
            bw.EinzugsgebietRef = ezg;
            var dach = new AbflussParameterDO { Name = "Dach", Typ = ETypFlaechenArt.Befestigt, SpeicherkonstanteKonstant = true };
            // The area is not split off and carries load category A.
            ezg.ListRefs.Add(new FlaecheDO { Groesse = 2, ParametersatzRef = dach, Typ = ETypFlaechenArt2.Nichtabgetrennt, Belastungskategorie = EBelastungskategorie.A,
                                             BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.EingabeFluesszeiten, FliesszeitOberflaeche = 10 });
            string kdtx = Path.Combine(dir, "belkat.kdtx");

            // The fourth constructor argument, true, turns on export by load category.
            var export = new Export(system, kdtx, WriteResultDatabase("EXTRAN"), true);
            typeof(Export).GetMethod("WriteProjektInt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, null });

            var doc = XDocument.Load(kdtx);
            string gebiet = (string)Row(doc, "Gebiet", "EZG1").Element("id");
            // Even with load categories on, the area must appear once under the catchment and not
            // once per category.
            Assert.Single(doc.Root.Elements("Flaeche"), f => (string)f.Element("IDGebiet") == gebiet);
        }

        [Fact]
        public void Export_of_a_catchment_without_dry_weather_flow_writes_zero_concentrations()
        {
            var system = new ExtranSystem();
            system.CreateEntity<StoffgroesseDO>().Name = "CSB";
            var bw = Bauwerk(system, "RUE1", EMWBauwerkArtDWAA166.Regenueberlauf, 200, 100, 50);
            var ezg = system.CreateEntity<EinzugsgebietDO>();
            ezg.Name = "EZG1";
            bw.EinzugsgebietRef = ezg;
            string kdtx = Path.Combine(dir, "notw.kdtx");

            var export = new Export(system, kdtx, WriteResultDatabase("EXTRAN"));
            typeof(Export).GetMethod("WriteProjektInt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, null });

            // No pipe of the catchment gives dry-weather flow, so the single CSB element is
            // written with 0.
            Assert.Equal("0", (string)XDocument.Load(kdtx).Root.Elements("StoffTWElement").Single().Element("Verschmutzung"));
        }

        [Fact]
        public void Export_dialog_offers_load_categories_only_for_the_newest_program_version()
        {
            Exception error = null;
            // Windows Forms needs an STA thread, so the form runs on its own; any exception is
            // caught there and rethrown on the test thread so the test fails with its full text.
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    using (var form = new FrmExportKOSIMkdtx())
                    {
                        form.Show();
                        System.Windows.Forms.Application.DoEvents();
                        // Reads a private control field of the form by its name.
                        T Field<T>(string name) => (T)typeof(FrmExportKOSIMkdtx).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        var combo = Field<System.Windows.Forms.ComboBox>("cmbKosimVersion");
                        var check = Field<System.Windows.Forms.CheckBox>("chkExportBelastngskateg");

                        // The last version is the default.
                        Assert.Equal(Evdania.Basestructures.EKosimVersion.KOSIM77, form.VersionKosim);
                        check.Checked = true;
                        Assert.True(form.ExportBelastungskategorien);

                        // Index 0 is the older version; selecting it disables the checkbox and
                        // clears the export flag even though the box was checked.
                        combo.SelectedIndex = 0;
                        Assert.Equal(Evdania.Basestructures.EKosimVersion.KOSIM75, form.VersionKosim);
                        Assert.False(check.Enabled);
                        Assert.False(form.ExportBelastungskategorien);
                        form.Close();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            // Join waits for the form thread to finish before the captured error is checked.
            thread.Join();
            if (error != null)
            {
                throw new Exception(error.ToString(), error);
            }
        }

        [Fact]
        public void Throttle_values_of_a_long_term_series_come_from_the_relief_outflow_or_the_largest_edge_flow()
        {
            // A long-term series result: PROGINFO names the series program, and the long-term
            // parameter table holds one row with 10. LZBILANZBAUWERK gives each structure its
            // relief throttle outflow, BAUWERKKANTE ties edges to structures with a category, and
            // LAU_MAX_EL gives the largest flow per edge.
            var data = new DataSet("Ergebnis");
            data.Tables.Add("PROGINFO").Columns.Add("PROGRAMM", typeof(string));
            data.Tables["PROGINFO"].Rows.Add("LZ-HE-SERIE");
            data.Tables.Add("LANGZEITPARAMETERSATZ").Columns.Add("JAHREREGENREIHE", typeof(int));
            data.Tables["LANGZEITPARAMETERSATZ"].Rows.Add(10);
            var lz = data.Tables.Add("LZBILANZBAUWERK");
            lz.Columns.Add("BAUWERK", typeof(string));
            lz.Columns.Add("DROSSELABFLUSSENTLASTUNG", typeof(double));
            lz.Columns.Add("DROSSELABFLUSSENTLASTUNGSTART", typeof(double));
            lz.Columns.Add("RechnerischeEntleerdauer", typeof(double));
            lz.Rows.Add("RUE1", 0.0456, 0.0, 1.0);
            // RUE2 has no relief outflow, so its throttle value has to come from its edges.
            lz.Rows.Add("RUE2", 0.0, 0.0, 1.0);
            var kante = data.Tables.Add("BAUWERKKANTE");
            kante.Columns.Add("BAUWERK", typeof(string));
            kante.Columns.Add("KANTE", typeof(string));
            kante.Columns.Add("KATEGORIE", typeof(int));
            kante.Rows.Add("RUE1", "K1", 2);
            kante.Rows.Add("RUE2", "K2", 2);
            // K3 has category 1 and the larger flow 9.0, yet RUE2 is expected to use K2, its edge
            // of category 2.
            kante.Rows.Add("RUE2", "K3", 1);
            var lau = data.Tables.Add("LAU_MAX_EL");
            lau.Columns.Add("KANTE", typeof(string));
            lau.Columns.Add("DURCHFLUSS", typeof(double));
            lau.Rows.Add("K1", 0.5);
            lau.Rows.Add("K2", 0.012);
            lau.Rows.Add("K3", 9.0);
            string idbr = Path.Combine(dir, "lz.idbr");
            data.WriteXml(idbr, XmlWriteMode.WriteSchema);
            var system = new ExtranSystem();
            Bauwerk(system, "RUE1", EMWBauwerkArtDWAA166.Regenueberlauf, 0, 0, 0);
            Bauwerk(system, "RUE2", EMWBauwerkArtDWAA166.Regenueberlauf, 0, 10, 0);
            string kdtx = Path.Combine(dir, "lz.kdtx");

            var export = new Export(system, kdtx, idbr);
            typeof(Export).GetMethod("WriteProjektInt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { null, null });

            Assert.Equal(0, Export.ErrorCount);
            var doc = XDocument.Load(kdtx);
            // 0.0456 * 1000 = 45.6; without a relief outflow the edge of category 2 gives 0.012 * 1000.
            Assert.Equal("45.6", (string)Row(doc, "Mischwasserbauwerk", "RUE1").Element("DrosselleistungKonstant"));
            Assert.Equal("12", (string)Row(doc, "Mischwasserbauwerk", "RUE2").Element("DrosselleistungKonstant"));
        }
    }
}
