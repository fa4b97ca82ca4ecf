/*
 * Tests the plant simulation's output writers and its primary settling step. Each test fills a
 * Vars instance, runs the code, and checks either the files written into a temporary folder or the
 * values left in Vars. xUnit builds a new instance for each test, so the constructor and Dispose
 * give every test its own GUID-named folder and delete it with all its contents afterwards. Some
 * types are reached by name through RunInternal rather than referenced directly. Messages go to
 * the static Meldungen.Liste, which lives on across tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using evdania.Gesim.Core;
using evdania.Gesim.Core.Ganglinien;
using Xunit;

namespace FOG.Tests.GesimCore
{
    public class GesimOutputTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gesim-" + Guid.NewGuid().ToString("N"));

        public GesimOutputTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Looks up a type in the namespace of the assembly holding Vars and calls one of its
        /// public static methods. A wrong type or method name yields null here and fails with a
        /// NullReferenceException. An exception thrown by the called code arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void RunInternal(string type, string method, params object[] args)
        {
            typeof(Vars).Assembly.GetType("evdania.Gesim.Core." + type)
                .GetMethod(method, BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, args);
        }

        [Fact]
        public void Curve_output_writes_the_header_and_one_row_per_step()
        {
            var vars = new Vars
            {
                AusgabeGanglinien = true,
                NameAusgabedateiGanglinien = Path.Combine(dir, "ka.csv"),
                Begin = new DateTime(2020, 1, 1),
                Ende = new DateTime(2020, 1, 2),
                DELT = 5,
                KaName = "KA1",
                KaId = 7
            };
            // The file is read only after the using block has disposed the writer.
            using (var output = new GanglAusgabe(vars))
            {
                output.WriteStep(new DateTime(2020, 1, 1, 0, 5, 0), 12.5, 1, 2, 3, 4, 5, 6, 7.25);
            }

            string[] lines = File.ReadAllLines(vars.NameAusgabedateiGanglinien);
            Assert.Equal("EVDANIA KOSIM 7.1 GANG PROG", lines[0]);
            // DELT 5 is written as 300 in the period line, next to the begin and end dates written
            // as day.month.year with the time.
            Assert.Equal("ZEITRAUM,01.01.2020 00:00:00,02.01.2020 00:00:00,300", lines[3]);
            Assert.Contains("\"ELEMENT\", 7, 7, \"KA1\"", lines);
            Assert.Contains("KVALUE,7,0,8,Ablauf KA Nges,g/s", lines);
            Assert.StartsWith("HEADER_V,Zeitpunkt,KA1_Ablauf_Q,", lines[lines.Length - 2]);
            // The last line is one step: the time, then every value with six decimals, in the
            // order passed.
            Assert.Equal("V,01.01.2020 00:05:00,12.500000,1.000000,2.000000,3.000000,4.000000,5.000000,6.000000,7.250000", lines[lines.Length - 1]);
        }

        [Fact]
        public void Curve_output_switched_off_writes_no_file()
        {
            var vars = new Vars { AusgabeGanglinien = false, NameAusgabedateiGanglinien = Path.Combine(dir, "off.csv") };
            using (new GanglAusgabe(vars))
            {
            }
            Assert.False(File.Exists(vars.NameAusgabedateiGanglinien));
        }

        [Fact]
        public void Plant_report_writes_the_layout_and_a_csv_beside_it()
        {
            var vars = new Vars { OUTGLS = "lauf.gls", NVORKB = 1, NNACHB = 1, IZITER = 3, IZITE2 = 4 };
            vars.MITDNB[0] = 2;
            // A stale report is written first, so the test can show that the writer replaces the
            // file rather than appending to it.
            File.WriteAllText(Path.Combine(dir, "lauf.gls"), "old report");

            RunInternal("KaOut1", "Write", vars, dir);

            string report = File.ReadAllText(Path.Combine(dir, "lauf.gls"));
            Assert.DoesNotContain("old report", report);
            Assert.Contains(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER", report);
            // The CSV takes the report's name with the extension changed to csv, and IZITER and
            // IZITE2 appear as its last row.
            string[] csv = File.ReadAllLines(Path.Combine(dir, "lauf.csv"));
            Assert.Equal(new[] { "EVDANIA GESIM 7.6", "ALLGEMEINES", "Hochfahren 1. Teil, Hochfahren 2. Teil ", "3,4" }, csv);
        }

        [Fact]
        public void Primary_settling_removes_load_and_routes_flow_above_capacity_to_overflow()
        {
            var vars = new Vars { NVORKB = 1, Q = 2400, DT = 1 };
            vars.VVORKB[0] = 100;
            vars.QVORKB[0] = 1;
            vars.B[0] = 100;

            RunInternal("VKB", "Calc", vars);

            // Volume ratio 1 removes 25 %; the tank mixes to 0.03, i.e. a load of 72 at Q = 2400.
            Assert.Equal(1440, vars.Q, 6);
            // The 2400 inflow splits into 1440 kept and 960 sent to overflow. The load of 72
            // splits the same way at 0.03: 43.2 stays in B and 28.8 goes to BUE, while QUEB[0]
            // records the overflow flow.
            Assert.Equal(960, vars.QUE, 6);
            Assert.Equal(28.8, vars.BUE[0], 6);
            Assert.Equal(43.2, vars.B[0], 6);
            Assert.Equal(0.03, vars.CVORKB[0, 0], 9);
            Assert.Equal(960, vars.QUEB[0], 6);
        }

        [Fact]
        public void Primary_settling_overflow_carries_the_tank_concentration_at_any_time_step()
        {
            // Same inflow and tank as the previous test, but with half the time step.
            var vars = new Vars { NVORKB = 1, Q = 2400, DT = 0.5 };
            vars.VVORKB[0] = 100;
            vars.QVORKB[0] = 1;
            vars.B[0] = 100;

            RunInternal("VKB", "Calc", vars);

            // The load leaving the tank splits between outflow and overflow in proportion to the flows.
            Assert.Equal(960, vars.QUE, 6);
            // The overflow of 960 does not change with DT. Both loads equal their flow times the
            // tank concentration, whatever that concentration comes to at DT 0.5.
            Assert.Equal(vars.QUE * vars.CVORKB[0, 0], vars.BUE[0], 6);
            Assert.Equal(vars.Q * vars.CVORKB[0, 0], vars.B[0], 6);
        }

        [Fact]
        public void Emission_report_without_an_overflow_area_variant_adds_a_warning_per_file()
        {
            var vars = new Vars { OUTGLS = "lauf.gls", JGEOUT = 1, NYEAR = 1, KOSOK1 = true, IN9999 = false, IN8888 = false, INPLFD = "lauf.lfd" };
            // Meldungen.Liste is static and keeps entries from other tests, so only the entries
            // added after this count are inspected.
            int before = Meldungen.Liste.Count;

            RunInternal("KaOut4", "Write", vars, dir);

            var added = Meldungen.Liste.Skip(before).ToList();
            // With neither IN9999 nor IN8888 set, the writer adds two warnings and still writes
            // its run-time section to the CSV.
            Assert.Equal(2, added.Count);
            Assert.All(added, m => Assert.Equal("Warnung", m.Key));
            Assert.StartsWith("lfd-Datei unvollst", added[0].Value);
            Assert.Contains("LAUFZEIT MISCHWASSERFRACHTEN", File.ReadAllLines(Path.Combine(dir, "lauf.csv")));
        }

        [Fact]
        public void Emission_report_with_the_annual_overflow_area_variant_sums_plant_and_area_loads()
        {
            // NYEAR 2 makes the report give both a per-year total and a whole-run total.
            var vars = new Vars { OUTGLS = "lauf.gls", JGEOUT = 1, NYEAR = 2, IN8888 = true };
            vars.QSUMZU[1] = 1000;
            vars.BSUMAB[0, 1] = 10;
            vars.SUEGEB[0] = 20;

            RunInternal("KaOut4", "Write", vars, dir);

            // BSB: plant outflow 10 / 2 years plus area overflow 20 / 2 years per year, 30 over the run.
            var totals = File.ReadAllLines(Path.Combine(dir, "lauf.csv")).Where(l => l.StartsWith("Gesamtemission")).ToList();
            // The CSV holds two Gesamtemission rows, first per year (15) and then over the whole
            // run (30). The report line shows the per-year 15 in a fixed-width column.
            Assert.Equal(2, totals.Count);
            Assert.StartsWith("Gesamtemission,0,15.00,", totals[0]);
            Assert.StartsWith("Gesamtemission,0,30.00,", totals[1]);
            string total = File.ReadAllLines(Path.Combine(dir, "lauf.gls")).Single(l => l.StartsWith(" GESAMTEMISSION"));
            Assert.StartsWith(" GESAMTEMISSION                                     15", total);
        }

        [Fact]
        public void Dry_day_report_writes_inflow_and_outflow_and_then_clears_the_daily_sums()
        {
            // FBNH4N 0.75 sets the NH4-N share of the inflow nitrogen.
            var vars = new Vars { OUTGLS = "tag.gls", QDRY = 1000, FBNH4N = 0.75 };
            vars.BDRY[0] = 60;
            vars.BDRY[2] = 20;
            // Outflow NH4-N of 6 is 5 from BSUMAB[4,0] plus 1 from BUEB[4,0]. Outflow flow of 1000
            // is 900 from QSUMAB[0] plus 100 from QUEB[0].
            vars.BSUMAB[4, 0] = 5;
            vars.BUEB[4, 0] = 1;
            vars.QSUMAB[0] = 900;
            vars.QUEB[0] = 100;
            vars.NO3NES[0] = 2;
            // Column 1 holds a value the reset must leave untouched.
            vars.BSUMAB[4, 1] = 7;

            RunInternal("KaOut2", "Write", vars, dir);

            string[] csv = File.ReadAllLines(Path.Combine(dir, "tag.csv"));
            // Inflow nitrogen 20 splits into 15 NH4-N and 5 ORG-N; outflow Nges = 6 + 2 + 0.
            Assert.Contains("Zulauf,1000.00,60.00,0.00,0.00,15.00,5.00,0,20.00", csv);
            Assert.Contains(csv, l => l.StartsWith("Ablauf,1000.00,0.00,0.00,0.00,6.00,0.00,2.00,8.00"));
            // Only the daily column 0 is cleared after writing, and column 1 keeps its 7.
            Assert.Equal(0, vars.BSUMAB[4, 0]);
            Assert.Equal(0, vars.BUEB[4, 0]);
            Assert.Equal(0, vars.QSUMAB[0]);
            Assert.Equal(7, vars.BSUMAB[4, 1]);
        }
    }
}
