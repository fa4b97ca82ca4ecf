/*
 * Runs an external 2D simulation for the current structure and offers to load its results when it
 * finishes. StartSimulation checks the result directory, stores the run parameters, exports the
 * sewer model database into the 2D workspace and then launches the simulator executable with that
 * database path. A named pipe server, named after the launched process id, waits for the
 * simulator's finish message on a thread-pool thread. On a message without an error, result
 * loading is marshalled to the process manager window's thread, which reads the stored
 * m_parameters.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.Simulation;
using Evdania.Basestructures;
using Evdania.Logger;
using Evdania.Simulation.Messages;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CommonResources = FOG.Common.Properties.Resources;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.Simulation
{
    internal class Simulation2DManager
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        private IHe7Simulation2D m_parameters;
        private double m_delay;
        private DateTime m_simStart;
        private DateTime m_simEnd;
        private Process m_process;

        public Simulation2DManager(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void StartSimulation(IHe7Simulation2D parameters, DateTime simulationStart, DateTime simulationEnd, double delay)
        {
            // With Result2DDirectory "Run1" the checked folder is "Run1.result" in the 2D
            // workspace. An existing folder needs an explicit Yes to go ahead, and any other
            // answer returns before any field is changed.
            var dirPath = Path.Combine(m_structure.Project.GetWorkspace2D(), parameters.Result2DDirectory + ".result");
            if (Directory.Exists(dirPath) && m_appContext.ShowMessage(string.Format(Resources.SIMULATION_RESULT_DIRECTORY_EXISTS_VALIDATION, parameters.Result2DDirectory),
                                               CommonResources.WARNING_CAPTION,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            m_parameters = parameters;
            m_delay = delay;
            m_simStart = simulationStart;
            m_simEnd = simulationEnd;

            string databasePath = "Model.idbm";
            string path = Path.Combine(m_structure.Project.GetWorkspace2D(), databasePath);
            // The database is written before launch because the simulator receives its path on the
            // command line.
            ExportSewerModelDatabase(path);
            StartSimulationProcess(path);
        }

        private void StartSimulationProcess(string databasePath)
        {
            // This lookup runs outside the try block below, so a missing engine throws
            // FogSimulationException out to the caller of StartSimulation instead of being logged.
            string executablePath = LocateSimulatorApplicationLocation();
            executablePath = Path.Combine(executablePath, "EvdaniaSimulation.exe");

            // The run name is prepared for use inside the double quotes of the argument string.
            string prepared = CmdLineHelper.PrepareStringForBatch(m_parameters.Name);
            string arguments = $"--modelDbPath \"{databasePath}\" --param \"{prepared}\"";
            // A German UI culture gets no language switch, and every other culture asks for
            // English.
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "de")
            {
                arguments += " --lang en";
            }
            
            m_process = new Process();
            try
            {
                m_process.StartInfo.FileName = executablePath;
                m_process.StartInfo.Arguments = arguments;
                m_process.EnableRaisingEvents = true;
                m_process.Exited += (sender, args) =>
                {
                    var exited = (Process)sender;
                    // Clears the field only if it still holds this process, so an exit never drops
                    // a newer process stored after it.
                    Interlocked.CompareExchange(ref m_process, null, exited);
                    exited.Dispose();
                };
                m_process.Start();

                // The pipe is created only after Start, because its name comes from the running
                // child's process id.
                var watcher = new Simulation2DNamedPipeServer(m_process.Id.ToString());
                watcher.SimulationFinished += (sender, args) =>
                {
                    // The event fires on a pool thread. Failed runs, including pipe or parse
                    // errors that the server reports as errors, skip loading. Invoke runs
                    // LoadResults on the window's thread because it shows a dialog.
                    if (!args.Data.Error)
                    {
                        Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow.Invoke(new LoadResultCaller(LoadResults));
                    }
                };
                watcher.Start();
            }
            catch (Exception e)
            {
                // Launch failures are only logged, so the caller of StartSimulation gets no sign
                // that the process did not start.
                Logger.Log.Error(e.ToString());
            }
        }

        private string LocateSimulatorApplicationLocation()
        {
            He7SimulationEngineLocator locator = new He7SimulationEngineLocator();
            IHe7SimulationEngineLocation location = locator.FindEngine();
            if (location == null)
            {
                throw new FogSimulationException(Properties.Resources.HE_7_SIMULATOR_IS_NOT_INSTALLED);
            }

            return System.IO.Path.GetDirectoryName(location.Path);
        }

        private void ExportSewerModelDatabase(string filePath)
        {
            var sim = (He7Simulation)m_structure.Simulation;
            sim.ExportDatabaseForExternalUse(filePath, ExportImport.He7NativeImportExportMode.NewOrReplace, new ExportToHe7SpecialOptions(false, true));
        }

        private delegate void LoadResultCaller();

        private void LoadResults()
        {
            // Loads from the Result2DDirectory of the most recently started run, since
            // m_parameters is replaced on each start.
            if (m_appContext.ShowYesNoQuestion(Properties.Resources.QUESTION_LOAD_RESULTS) == DialogResult.Yes)
            {
                try
                {
                    var loader = new ShapefileLoader(m_structure);
                    loader.LoadResultToGroupLayerWithDialog(m_parameters.Result2DDirectory);
                }
                catch (Exception e)
                {
                    // Loader errors are logged so that a failed load does not escape the UI-thread
                    // callback.
                    Logger.Log.Error(e.ToString());
                }
            }
        }
    }
}
