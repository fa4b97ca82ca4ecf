/*
 * Base for result managers: it keeps the list of result names and changes the current result
 * inside a workspace edit operation. When the current result changes, it loads or unloads result
 * tables and map layers. Subclasses supply the repository path, validation, deletion and table
 * filling through abstract members, which LoadNewResults calls in a fixed order. A simulation
 * timer bound to the constructing thread's dispatcher drives per-time-step updates: result values
 * and the map are refreshed before CurrentTimeStepChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Results.ResultLayers;
using FOG.Project.Simulation;

namespace FOG.Project.Results
{
    public abstract class FogResultManager
    {
        /// <summary>
        /// Sets the owning manager's batch flag while the token lives: the constructor sets it and
        /// Dispose clears it, so callers wrap a batch in a using block.
        /// </summary>
        private class BatchProcessingToken : IDisposable
        {
            private FogResultManager m_parent;

            public BatchProcessingToken(FogResultManager parent)
            {
                m_parent = parent;
                m_parent.IsBatchInProcess = true;
            }

            public void Dispose()
            {
                if (m_parent != null)
                {
                    m_parent.IsBatchInProcess = false;
                }

                // With the reference cleared, a second Dispose does nothing, so it cannot reset a
                // flag that a later batch has since set.
                m_parent = null;
            }
        }

        #region fields
        protected IFogProject m_project = null;

        protected ApplicationContext m_appContext;

        private ISimulationTimer m_simulationTimer;

        private readonly Dispatcher m_mainThreadDispatcher;
        #endregion

        //properties
        #region properties

        public event EventHandler CurrentResultManagerObjectChanged;

        public event ChangeCurrentTimeStep CurrentTimeStepChanged;

        public abstract void UpdateLoadedResults();

        protected FogResultManager(IFogProject project)
        {
            m_project = project;
            m_appContext = new ApplicationContext(m_project.Structure.Application);
            // The dispatcher belongs to whichever thread runs this constructor, and the timer is
            // bound to it.
            m_mainThreadDispatcher = Dispatcher.CurrentDispatcher;

            // Assigning through the setter also subscribes the time-step handler; writing the
            // field directly would leave the timer unconnected.
            SimulationTimer = CreateFogSimulationTimer();
        }

        private FogSimulationTimer CreateFogSimulationTimer()
        {
            return new FogSimulationTimer(m_mainThreadDispatcher);
        }

        protected IFogStructure Structure
        {
            get { return m_project?.Structure; }
        }

        protected IFogResultNamesList ResultNames { get; set; }

        //abstract properties
        public abstract string ResultRepositoryPath { get; }

        public IFOGResultLayerManager ResultLayerManager { get; protected set; }

        public IFogResultReportsManager ResultReportsManager { get; protected set; }

        public bool IsTesting { get; set; }
        #endregion

        public void UpdateResultsList()
        {
            // Refreshes the names inside one workspace edit so the change is stored as a single
            // named operation; any exception aborts the edit and is rethrown.
            var op = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                op.StartEditing();
                ResultNames.Update();
                op.StopEditing(Resources.UPDATE_CURRENT_RESULTS);
            }
            catch (Exception)
            {
                op.AbortEditing();
                throw;
            }
        }

        public void UpdateResultsListForTest()
        {
            // IsTesting stays set after this call until a caller clears it, so later loads also
            // skip the invalid-result deletion.
            IsTesting = true;
            UpdateResultsList();
        }

        protected void UpdateResultsListWithoutReloading()
        {
            // Unlike UpdateResultsList, this runs outside any edit operation and calls the variant
            // that leaves the current result unchanged.
            ResultNames.UpdateNotChangingCurrent();
        }

        protected bool IsAnyResultMarkedAsCurrent()
        {
            return ResultManagerObjects.Any(resultName => resultName.IsCurrent);
        }

        #region Current

        /// <summary>
        /// The current result name.
        /// </summary>
        public IFogResultName Current
        {
            get { return ResultNames.Current; }
            // Uses the same start, stop or abort edit pattern as UpdateResultsList.
            set
            {
                var op = FogWorkspaceEditingOperation.Create(Structure.Workspace);
                try
                {
                    op.StartEditing();
                    ResultNames.Current = value;
                    op.StopEditing(Resources.UPDATE_CURRENT_RESULTS);
                }
                catch (Exception)
                {
                    op.AbortEditing();
                    throw;
                }
            }
        }

        protected virtual void OnCurrentObjectChanged()
        {
            // Runs under a wait cursor: with no current result the data is unloaded, then results
            // are applied and listeners notified. A missing file is shown as a warning and any
            // other exception as an error, so nothing reaches the caller.
            try
            {
                using (new WaitCursorHelper().Start(true))
                {
                    //refresh result on the map
                    if (Current == null)
                    {
                        UnloadResultDataFromProject();
                    }

                    ApplyCurrentResults();

                    CurrentResultManagerObjectChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (FileNotFoundException ex)
            {
                m_appContext.ShowWarningMessage(ex.Message);
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
        }

        protected void UnloadResultDataFromProject()
        {
            // Removes the result group layer from the map and empties the manhole and pipe result
            // tables.
            ResultLayerManager.RemoveResultGroupLayer();
            ClearSimulationResultTables();
        }

        #endregion

        #region private

        private void ApplyCurrentResults()
        {
            if (Current == null)
            {
                UnloadResults();
            }
            else
            {
                LoadNewResults();
            }
        }

        private void LoadNewResults()
        {
            // The subclass first updates the current value; the result may then be deleted as
            // invalid, and only after that are tables, map and document refreshed.
            UpdateCurrentResultValueByCurrentResultItem();

            // Validation is skipped while testing; an invalid current result is deleted and the
            // list is refreshed without changing the current entry.
            if (!IsTesting && MustRemoveInvalidResult())
            {
                // Delete from result project
                Delete(Current);
                UpdateResultsListWithoutReloading();
            }

            UpdateTableValues();

            ResultLayerManager.RefreshMap();

            m_appContext.MxDocument.UpdateContents();
        }

        protected abstract void UpdateCurrentResultValueByCurrentResultItem();

        protected abstract bool MustRemoveInvalidResult();

        /// <summary>
        /// By default, unloading only clears layers and tables; subclasses may extend it.
        /// </summary>
        protected virtual void UnloadResults()
        {
            UnloadResultDataFromProject();
        }

        protected abstract void UpdateTableValues();

        #endregion


        #region methods

        public abstract void Delete(IFogResultName resultName);

        public abstract void Exclude(IFogResultName resultName);

        public abstract void Terminate();

        protected abstract bool IsRepositoryItem(IFogResultName resultName);

        protected void SaveData()
        {
            ResultNames.Save();
        }

        public IDisposable OpenBatchSession()
        {
            // Overlapping sessions share one flag, so disposing either token clears it for both.
            return new BatchProcessingToken(this);
        }

        #endregion

        #region helper properties

        public IEnumerable<IFogResultName> ResultManagerObjects => ResultNames.Items;

        /// <summary>
        /// True only when the folder named in the project metadata's ComputationPath exists on
        /// disk.
        /// </summary>
        protected bool IsComputationPathValid => Directory.Exists(ComputationPath);

        protected string ComputationPath => m_project.Metadata.ComputationPath;

        public virtual void RestoreLastCurrentResult()
        {
            try
            {
                UpdateResultsListWithoutReloading();
            }
            catch (Exception exception)
            {
                m_appContext.ShowUnknownErrorMessage(exception);
            }
        }

        protected virtual string ResultManagerFogTableName => "ResultsManager";

        public bool IsImportedResultCurrentByDefault { get; protected set; }

        #endregion

        #region import

        public virtual string ResultFileExtension => "*";

        /// <summary>
        /// Defaults to null; subclasses override it to offer further extensions.
        /// </summary>
        public virtual string[] AlternativeResultFileExtensions => null;

        protected bool IsBatchInProcess { get; set; }

        protected bool IsImportInProcess { get; set; }

        /// <summary>
        /// The base import does nothing and returns an empty summary; subclasses do the actual
        /// import.
        /// </summary>
        protected virtual ResultsImportOperationSummary ImportResultFromFile(IFogExternalResultName externalResultName)
        {
            return new ResultsImportOperationSummary();
        }

        protected bool ValidateComputationPath()
        {
            // Valid when the locator returns a non-empty path; null or empty means no usable
            // computation path.
            return !string.IsNullOrEmpty(new FogComputationPathLocator(m_project)
                .GetAndValidateComputationPath());
        }

        /// <summary>
        /// A file counts as a repository item when its path begins with ResultRepositoryPath,
        /// ignoring case; with no repository path nothing matches.
        /// </summary>
        protected bool IsRepositoryItem(IFogExternalResultName externalResultName)
        {
            if (string.IsNullOrEmpty(ResultRepositoryPath))
            {
                return false;
            }

            return externalResultName.FilePath.StartsWith(ResultRepositoryPath,
                StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Reports an already known result as a successful import with no new entry. If it is not
        /// yet current, it is made current first through the Current setter's edit operation.
        /// </summary>
        protected ResultsImportOperationSummary AssignExistingResultAsImportOperation(IFogResultName resultName)
        {
            var toReturn = new ResultsImportOperationSummary()
            {
                ResultName = resultName
            };

            // The null check keeps a null resultName from counting as already current when nothing
            // is current.
            if (Current != null && Current == resultName)
            {
                toReturn.RegisterSuccessWithoutNewEntry(Resources.RESULT_IS_CURRENT);
            }
            else
            {
                Current = resultName;
                toReturn.RegisterSuccessWithoutNewEntry(Resources.RESULT_EXISTS);
            }

            return toReturn;
        }

        #region ResultFinding

        protected virtual IFogResultName FindExistingResult(IFogExternalResultName externalResultName)
        {
            // Compares GUIDs ignoring case and returns the first match, or null when none matches.
            return ResultManagerObjects.FirstOrDefault(resultName =>
                string.Equals(resultName.GUID, externalResultName.GUID, StringComparison.OrdinalIgnoreCase));
        }

        protected IFogResultName FindExistingResultNameByFilePath(string filePath)
        {
            // Every item is cast to IFogSimulationResultFileName, so this only works when all
            // items implement that interface; paths are compared ignoring case.
            return ResultManagerObjects.FirstOrDefault(resultName =>
                string.Equals(((IFogSimulationResultFileName)resultName).ResultFile, filePath, StringComparison.OrdinalIgnoreCase));
        }

        #endregion


        #endregion

        public IFogPipeDirections PipeDirections { get; protected set; }

        public virtual void ShowTimeSeries(IFogTimeSeriesDescription timeSeriesDescription, string id)
        {
        }

        protected IFogPipeDirections AnalyzePipeDirections()
        {
            // Builds a fresh direction table from the current structure on every call.
            return new PipeDirectionsAnalyzer { Structure = Structure }.AnalyzePipeDirections();
        }

        protected virtual void SetCurrentStepResultValues()
        {
        }

        public ISimulationTimer SimulationTimer
        {
            // Creates a timer if the field is null; a timer made here is stored in the field
            // directly, not through the setter.
            get { return m_simulationTimer ?? (m_simulationTimer = CreateFogSimulationTimer()); }
            protected set
            {
                m_simulationTimer = value;
                // The handler attached here refreshes values and the map on each step of the
                // assigned timer.
                m_simulationTimer.CurrentTimeStepChanged += SimulationTimer_CurrentTimeStepChanged;
            }
        }

        private void SimulationTimer_CurrentTimeStepChanged(long currentTimeStep)
        {
            // The subclass sets values for the new step first, then the map is redrawn, and only
            // then are outside listeners told.
            SetCurrentStepResultValues();

            ResultLayerManager.RefreshMap();
            OnCurrentTimeStepChanged(currentTimeStep);
        }

        private void OnCurrentTimeStepChanged(long currentTimeStep)
        {
            try
            {
                // Exceptions from listeners are swallowed, so they do not propagate back into the
                // timer's step handling.
                CurrentTimeStepChanged?.Invoke(currentTimeStep);
            }
            catch
            {
            }
        }

        public virtual bool SimulationResultExists => false;

        /// <summary>
        /// Time series can be shown only when a simulation result exists, unless a subclass
        /// overrides this.
        /// </summary>
        public virtual bool CanShowTimeSeries => SimulationResultExists;

        public virtual void LoadPermanentResultsToLPDataSet(ISimulationResultElementSet result, string[] manholeIds,
            string[] pipeIds)
        {
        }


        public virtual void LoadCurrentResultsToLPDataSet(ISimulationResultElementSet result, string[] manholeIds,
            string[] pipeIds)
        {
        }

        public void ShowLayerManagerDialog()
        {
            // If a layer manager form is already open it is brought to the front; otherwise a new
            // one is created, owned by the application window.
            var layerManagerDialog = CommonUtils.FindOpenedForms<FOGResultLayersManagerForm>().FirstOrDefault();

            if (layerManagerDialog == null)
            {
                layerManagerDialog = new FOGResultLayersManagerForm(m_project);
                layerManagerDialog.Show(m_appContext.ApplicationWnd);
            }
            else
            {
                layerManagerDialog.Activate();
            }
        }

        /// <summary>
        /// Empties the manhole and pipe result tables, skipping any that are missing from the
        /// structure or already empty.
        /// </summary>
        protected virtual void ClearSimulationResultTables()
        {
            var resultManholeElement = Structure["ResultsManhole"];
            if (resultManholeElement != null && !resultManholeElement.IsEmpty)
            {
                GdbUtils.ClearTable(resultManholeElement.ESRITable);
            }

            var resultPipeElement = Structure["ResultsPipe"];
            if (resultPipeElement != null && !resultPipeElement.IsEmpty)
            {
                GdbUtils.ClearTable(resultPipeElement.ESRITable);
            }
        }

        #region Clearing

        public virtual void Clear()
        {
            // Clearing names and tables happens inside one workspace edit stored under
            // CLEAR_RESULTS.
            var op = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            op.StartEditing();

            // Delete all rows in ResultManager and set Current=NULL.
            ResultNames.Clear();

            // Delete all rows in ResultsManhole and ResultsPipe
            ClearSimulationResultTables();

            op.StopEditing(Resources.CLEAR_RESULTS, true);
        }

        #endregion

        public virtual void OpenTimeSeriesViewer()
        {
            // Delegates to the simulation's time series window collection to show its current
            // window.
            Structure.Simulation.TimeSeriesViewerWindows.ShowCurrentWindow();
        }
    }
}
