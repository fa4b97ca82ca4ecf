/*
 * Tests building a longitudinal profile with results. The test creates manholes S1 and S2 joined
 * by pipe H1 and adds both elements to the focus map as layers. It writes a native result database
 * as an XML DataSet and imports it with immediate loading. Then it turns the network path S1–H1–S2
 * into a profile dataset and checks the profile's peak water levels and peak flow against the
 * values that were written.
 */
using System.Data;
using System.IO;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.GraphControls;
using FOG.GraphControls.Management;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.Results;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7ResultCurvesTests
    {
        [Fact]
        public void A_loaded_result_gives_the_profile_over_two_manholes_and_a_pipe_its_water_level_curve()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // S2 sits 40 across and 30 up from S1, which makes H1 50 long. Its bottom level of
                // 95.5 is lower than S1's 97.
                IFeature upper = fixture.AddManhole("S1", 0, 0, 97);
                IFeature lower = fixture.AddManhole("S2", 40, 30, 95.5);
                fixture.AddPipe("H1", upper, lower);
                foreach (string name in new[] { "Manhole", "Pipe" })
                {
                    IFogElement element = fixture.Structure[name];
                    fixture.Host.Application.MxDocument.FocusMap.AddLayer(new FeatureLayerClass { FeatureClass = element.ESRIFeatureClass, Name = element.LayerName });
                }
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    // LoadResultsImmediately loads the result during import. The profile
                    // conversion below then finds the values without a separate load step. The
                    // hidden window scope ends as soon as the import returns.
                    manager.ImportResult(WriteResultDatabase(fixture.ProjectFolder), new ResultImportOptions { LoadResultsImmediately = true });
                }

                var converter = new ProfileConverter { CurrentProject = fixture.Project };
                // Manholes and pipes are given in the order they lie along the path.
                IFogNetworkPath path = fixture.Structure.Network.RestoreExistingNetworkPath(
                    fixture.Project.GuiConfiguration.ProfileElementsUpdater, new[] { "S1", "S2" }, new[] { "H1" }, true);
                ILongitudinalProfileDataset profile = converter.ConvertNetworkPathToProfileDataset(path);

                var levels = (IFOGManholeCurveResultElement)profile.ResultElementSet[LongitudinalProfileConstants.HE.MaxWaterLevel];
                Assert.Equal(2, levels.Count);
                // Compares to six decimal places. The expected values are the ones written for S1
                // and S2 in WriteResultDatabase.
                Assert.Equal(98.25, ((IFOGDoubleResultContent)levels["S1"].Content).Value, 6);
                Assert.Equal(96.5, ((IFOGDoubleResultContent)levels["S2"].Content).Value, 6);
                var flows = (IFOGPipeCurveResultElement)profile.ResultElementSet[LongitudinalProfileConstants.HE.MaxFlow];
                // 0.42 is the peak flow written for H1.
                Assert.Equal(0.42, ((IFOGDoubleResultContent)flows["H1"].Content).Value, 6);
            }
        }

        /// <summary>
        /// A native result database with the peak water levels of manholes S1 and S2 and the peak flow of pipe H1.
        /// </summary>
        private static string WriteResultDatabase(string folder)
        {
            var data = new DataSet("Ergebnisse");
            DataTable programs = data.Tables.Add("PROGINFO");
            programs.Columns.Add("PROGRAMM", typeof(string));
            programs.Columns.Add("VERSION", typeof(string));
            programs.Columns.Add("FUNKTION", typeof(string));
            // This one row gives the program, version and function of the run the result belongs
            // to.
            programs.Rows.Add("EXTRAN", "7.0", "Maximum");
            DataTable manholes = data.Tables.Add("MAXDATENKNOTEN");
            manholes.Columns.Add("bezeichnung", typeof(string));
            manholes.Columns.Add("wasserstand", typeof(double));
            manholes.Rows.Add("S1", 98.25);
            manholes.Rows.Add("S2", 96.5);
            DataTable pipes = data.Tables.Add("MAXDATENKANTE");
            pipes.Columns.Add("bezeichnung", typeof(string));
            pipes.Columns.Add("durchfluss", typeof(double));
            pipes.Rows.Add("H1", 0.42);
            string path = Path.Combine(folder, "Regen.idbr");
            // WriteSchema embeds the table schema in the XML, so the string and double column
            // types survive when the file is read back.
            data.WriteXml(path, XmlWriteMode.WriteSchema);
            return path;
        }
    }
}
