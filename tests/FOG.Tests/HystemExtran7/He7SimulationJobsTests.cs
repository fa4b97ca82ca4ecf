/*
 * Checks that starting a simulation for a stored parameter set launches the engine on the model
 * file in the project's computation folder. The test stores the computation path in the project
 * metadata and adds row E1 to the parameter-set table. It then starts the simulation inside a
 * hidden host window and polls for the log the engine writes beside the model, comparing its
 * single line.
 */
using System;
using System.IO;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7SimulationJobsTests
    {
        [Fact]
        public void A_simulation_of_a_saved_extran_set_starts_the_installed_engine_on_the_model_written_with_the_set()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The folder is created before its path goes into the metadata, so the model and
                // its log land in a directory that exists.
                string computationFolder = Directory.CreateDirectory(Path.Combine(fixture.ProjectFolder, "Berechnung")).FullName;
                ((FogProjectMetadata)fixture.Project.Metadata).SetValue(ProjectMetadataNames.COMPUTATION_PATH, computationFolder);
                IFogElement sets = fixture.Structure["ExtranParameterSets"];
                IRow set = sets.ESRITable.CreateRow();
                sets.SetRowValue(set, "ExtranParamID", "E1");
                // The row is stored before the start because the simulation is asked for the set
                // only by its id E1.
                set.Store();
                // What the Extran parameter set runs when its simulation is started.
                var simulation = (IHe7Simulation)fixture.Structure.Simulation;

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    simulation.StartSimulation(new He7SimulationParameters { MainParameterSetId = "E1", SimulationType = He7SimulationType.Extran });
                }

                // The engine names the model and the set it was started with beside the model.
                string log = Path.Combine(computationFolder, "Model.log");
                // Polls up to 400 times at 50 ms, about 20 seconds, and stops once the log exists
                // and ends with a line break, so a half-written line is never compared.
                for (int wait = 0; wait < 400 && !(File.Exists(log) && File.ReadAllText(log).EndsWith(Environment.NewLine)); wait++)
                    System.Threading.Thread.Sleep(50);
                Assert.Equal("Model " + Path.Combine(computationFolder, "Model.idbm") + ", Extran parameter set E1" + Environment.NewLine, File.ReadAllText(log));
            }
        }
    }
}
