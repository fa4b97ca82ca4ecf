using System;
using System.IO;
using System.Linq;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Results.TimeSerieViewer;
using FOG.Project.Results;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The result manager of HE7 projects: keeps the imported native result databases in the
    /// project's ResultsManager table and copies the static results of the current one into the
    /// result tables.
    /// </summary>
    internal sealed class He7ResultManager : FogResultManagerWithRepository<IHe7ResultName>
    {
        /// <summary>
        /// The static results of the current result database; null while none is loaded.
        /// </summary>
        private IHe7SimulationResults m_simulationResults;

        public He7ResultManager(IFogProject project)
            : base(project)
        {
            ResultLayerManager = new FogResultLayersManager(project);
            He7ResultLayers.AddTo(ResultLayerManager);
            ResultReportsManager = new He7ResultReportsManager(this, m_appContext);
            // The manager is made as the project opens: the result current when it was closed is
            // current again.
            RestoreLastCurrentResult();
        }

        protected override void InitializeResultNamesDataset()
        {
            ResultNamesDataset = new He7ResultNamesDataset(Structure);
        }

        /// <summary>
        /// The engine writes its result databases into the computation folder.
        /// </summary>
        public override string ResultRepositoryPath => ComputationPath;

        public override bool SimulationResultExists => m_simulationResults != null;

        /// <summary>
        /// The results manager dialog: the imported result databases, added, made current or
        /// deleted.
        /// </summary>
        public override void ShowManagerDialog()
        {
            using (var dialog = new He7ResultsManagerDialog(this))
            {
                dialog.ShowDialog(m_appContext.ApplicationWnd);
            }
        }

        /// <summary>
        /// Shows the curves of the element that the current result's database holds; nothing
        /// without an element (the tool found none).
        /// </summary>
        public override void ShowTimeSeries(IFogTimeSeriesDescription timeSeriesDescription, string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            new He7ElementResultViewingWorkflow(Structure).ShowResultsForElement(Current, timeSeriesDescription.ObjectClassName, id);
        }

        /// <summary>
        /// The time series viewer of HE7 projects is the result viewer of the imported result
        /// databases.
        /// </summary>
        public override void OpenTimeSeriesViewer()
        {
            new He7ViewerManager
            {
                ResultNames = ResultNames,
                ParentWindow = m_appContext.ApplicationWnd,
                Application = m_appContext.Application,
                Structure = Structure
            }.ShowViewer();
        }

        /// <summary>
        /// Only the current result counts as loaded, and only while its results are read.
        /// </summary>
        public override void UpdateLoadedResults()
        {
            foreach (IHe7ResultName resultName in ResultManagerObjects.Cast<IHe7ResultName>())
            {
                bool isLoaded = SimulationResultExists && resultName == Current;
                if (resultName.IsLoaded != isLoaded)
                {
                    resultName.IsLoaded = isLoaded;
                }
            }
            SaveData();
        }

        /// <summary>
        /// Reads the static results of the current result database; a missing file leaves none
        /// loaded.
        /// </summary>
        protected override void UpdateCurrentResultValueByCurrentResultItem()
        {
            ReleaseSimulationResults();
            var current = (IHe7ResultName)Current;
            if (current == null || !File.Exists(current.ResultFile))
            {
                return;
            }

            var simulationResults = new He7SimulationResults { FullName = current };
            using (IFogProgressBar progressBar = new ArcMapStatusBarProgressBar(m_appContext.Application.StatusBar))
            {
                simulationResults.LoadOutputFile(current.ResultFile, progressBar);
            }
            m_simulationResults = simulationResults;
        }

        /// <summary>
        /// The result tables of the restored current result are kept with the project; its
        /// static results are read again from its database.
        /// </summary>
        public override void RestoreLastCurrentResult()
        {
            base.RestoreLastCurrentResult();
            UpdateCurrentResultValueByCurrentResultItem();
        }

        /// <summary>
        /// A result whose database is gone is removed from the list.
        /// </summary>
        protected override bool MustRemoveInvalidResult()
        {
            return Current != null && !File.Exists(Current.ResultFile);
        }

        /// <summary>
        /// The result tables are filled anew from the loaded results.
        /// </summary>
        protected override void UpdateTableValues()
        {
            ClearSimulationResultTables();
            if (m_simulationResults != null)
            {
                using (IFogProgressBar progressBar = new ArcMapStatusBarProgressBar(m_appContext.Application.StatusBar))
                {
                    progressBar.Initialize(Properties.Resources.LOADING_CURRENT_RESULTS_TO_TABLES, 1);
                    new He7ResultTablesConstructor(Structure) { SimulationResults = m_simulationResults }
                        .CopyResultValuesToTables(progressBar);
                }
            }
            UpdateLoadedResults();
        }

        protected override void UnloadResults()
        {
            ReleaseSimulationResults();
            base.UnloadResults();
            UpdateLoadedResults();
        }

        /// <summary>
        /// HE7 projects also keep inlet and stormwater treatment results.
        /// </summary>
        protected override void ClearSimulationResultTables()
        {
            base.ClearSimulationResultTables();
            foreach (string elementName in new[] { "ResultsInlet", "ResultsStormwaterTreatment" })
            {
                IFogElement element = Structure[elementName];
                if (element != null && !element.IsEmpty)
                {
                    GdbUtils.ClearTable(element.ESRITable);
                }
            }
        }

        /// <summary>
        /// An imported database already in the list is made current again; any other file must
        /// be a result database, one holding the program entries of result types.
        /// </summary>
        protected override ResultsImportOperationSummary ImportResultFromFile(IFogExternalResultName externalResultName)
        {
            IFogResultName existing = FindExistingResult(externalResultName)
                                      ?? FindExistingResultNameByFilePath(externalResultName.FilePath);
            if (existing != null)
            {
                return AssignExistingResultAsImportOperation(existing);
            }

            var summary = new ResultsImportOperationSummary();
            try
            {
                if (!new He7NativeResultManager(externalResultName.FilePath).GetResultTypes().Any())
                {
                    summary.RegisterFailure(string.Format(Properties.Resources.DATABASE_ISNOT_RESULTDATABASE, externalResultName.FilePath));
                    return summary;
                }
            }
            catch (Exception ex)
            {
                summary.RegisterFailure(ex);
                return summary;
            }

            IHe7ResultName resultName = CreateImportingResultName(externalResultName);
            resultName.Name = Path.GetFileNameWithoutExtension(externalResultName.FilePath);
            summary.ResultName = resultName;
            summary.RegisterSuccess();
            return summary;
        }

        protected override bool IsRepositoryItem(IFogResultName resultName)
        {
            return IsRepositoryItem(new FogExternalResultName { FilePath = resultName.ResultFile ?? string.Empty });
        }

        /// <summary>
        /// Only result databases of the computation folder are deleted with their entry.
        /// </summary>
        protected override void DeleteSimulationResult(IFogResultName resultName)
        {
            if (IsRepositoryItem(resultName) && File.Exists(resultName.ResultFile))
            {
                File.Delete(resultName.ResultFile);
            }
        }

        /// <summary>
        /// The longitudinal profile draws the water levels of its manholes and the flows and
        /// velocities of its pipes from the static results; an element without a value is left out.
        /// </summary>
        public override void LoadPermanentResultsToLPDataSet(ISimulationResultElementSet result, string[] manholeIds, string[] pipeIds)
        {
            if (m_simulationResults == null)
            {
                return;
            }

            string levelUnit = LongitudalProfileArea.MAIN_PROFILE_UNIT;
            IFOGManholeCurveResultElement maxLevels = result.AddNewManholeCurveResultElement(LongitudinalProfileConstants.HE.MaxWaterLevel, LongitudinalProfileConstants.HE.MaxWaterLevel, levelUnit);
            IFOGManholeCurveResultElement dryLevels = result.AddNewManholeCurveResultElement(LongitudinalProfileConstants.HE.DryWaterLevel, LongitudinalProfileConstants.HE.DryWaterLevel, levelUnit);
            foreach (string id in manholeIds)
            {
                IHe7NativeManholeStaticResults manhole = m_simulationResults.ReadStaticManholeResults(id);
                if (manhole?.MaxWaterLevel != null)
                {
                    maxLevels.AddResultValue(id, manhole.MaxWaterLevel.Value);
                }
                if (manhole?.DryWeaterWaterLevel != null)
                {
                    dryLevels.AddResultValue(id, manhole.DryWeaterWaterLevel.Value);
                }
            }

            IFOGPipeCurveResultElement maxFlows = result.AddNewPipeCurveResultElement(LongitudinalProfileConstants.HE.MaxFlow, LongitudinalProfileConstants.HE.MaxFlow, "m³/s");
            IFOGPipeCurveResultElement maxVelocities = result.AddNewPipeCurveResultElement(LongitudinalProfileConstants.HE.MaxVelocity, LongitudinalProfileConstants.HE.MaxVelocity, "m/s");
            IFOGPipeCurveResultElement dryFlows = result.AddNewPipeCurveResultElement(LongitudinalProfileConstants.HE.DryWeatherFlow, LongitudinalProfileConstants.HE.DryWeatherFlow, "m³/s");
            IFOGPipeCurveResultElement dryVelocities = result.AddNewPipeCurveResultElement(LongitudinalProfileConstants.HE.DryWeatherVelocity, LongitudinalProfileConstants.HE.DryWeatherVelocity, "m/s");
            foreach (string id in pipeIds)
            {
                IHe7NativePipeStaticResults pipe = m_simulationResults.ReadStaticPipeResults(id);
                if (pipe == null)
                {
                    continue;
                }
                if (pipe.MaxFlow != null) maxFlows.AddResultValue(id, pipe.MaxFlow.Value);
                if (pipe.MaxVelocity != null) maxVelocities.AddResultValue(id, pipe.MaxVelocity.Value);
                if (pipe.DryWeatherFlow != null) dryFlows.AddResultValue(id, pipe.DryWeatherFlow.Value);
                if (pipe.DryWeatherVelocity != null) dryVelocities.AddResultValue(id, pipe.DryWeatherVelocity.Value);
            }
        }

        public override void Terminate()
        {
            ReleaseSimulationResults();
            (ResultNames as IDisposable)?.Dispose();
        }

        private void ReleaseSimulationResults()
        {
            m_simulationResults?.Dispose();
            m_simulationResults = null;
        }
    }
}
