using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Base abstract class for <see cref="IFogProjectDataImporter"/>s that are strictly
    /// controlled by <see cref="IFogProjectDataImportWorkspace"/>s
    /// </summary>
    public abstract class FogSmartProjectDataImporter : FogProjectDataImporter
    {
        #region Properties

        /// <summary>
        /// Current runtime parameters
        /// </summary>
        protected IFogProjectDataImportParameters Parameters { get; private set; }

        #endregion

        #region Overrides of FogProjectDataImporter

        /// <summary>
        /// Granularly validates import workspace before import
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="progressBar"></param>
        /// <returns>Validation result</returns>
        public override IFogDatabasePreImportValidationResult PreValidateImport(
            IFogProjectDataImportParameters parameters, IFogProgressBar progressBar)
        {
            // A dummy bar lets callers pass null without null checks in the validation code.
            if (progressBar == null) progressBar = new DummyProgressBar();
            progressBar.Initialize(Resources.IMPORT_CAPTION, parameters.MaxStepsToImport);

            var workspace = parameters.ImportWorkspace;
            // The workspace rules must be an AssociationsFactory; any other rules type throws
            // InvalidCastException.
            return ((AssociationsFactory) workspace.Rules).ValidateImport(workspace, parameters, progressBar);
        }

        /// <summary>
        /// Imports data to structure described in parameters
        /// </summary>
        /// <param name="parameters">Import parameters</param>
        /// <param name="progressBar">Progress bar to use while importing</param>
        /// <returns>Import extents</returns>
        public override IEnvelope ImportData(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar)
        {
            if (progressBar == null)
                progressBar = new DummyProgressBar();
            // Stored before Validate so that overrides can inspect the current parameters.
            Parameters = parameters;
            Validate();

            // Cleared before the import so warnings from a previous run are not reported again.
            Warnings = new List<string>();

            return DoImportData(parameters, progressBar);
        }

        /// <summary>
        /// Do data importing
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="progressBar"></param>
        /// <returns></returns>
        private IEnvelope DoImportData(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Resources.IMPORT_CAPTION, parameters.MaxStepsToImport);

            IFogProjectDataImportWorkspace workspace = parameters.ImportWorkspace;
            // All edits go into one edit operation, so the whole import can be undone as a single
            // step.
            var editOperationHandle = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            editOperationHandle.StartEditing();
            try
            {
                // The workspace rules must be an AssociationsFactory, as in PreValidateImport.
                FogDatabaseImportResult importResult = ((AssociationsFactory) workspace.Rules).ImportDatabase(workspace, parameters, progressBar);

                Warnings = importResult.Warnings;
                // Stopped only after the import finishes; the caption names the undo/redo entry.
                editOperationHandle.StopEditing(Resources.UNDO_REDO_DATA_IMPORTING);
                return importResult.ImportExtent;
            }
            catch (OperationAbortedException)
            {
                // A user abort rolls back the edits and is swallowed, so the caller gets null
                // instead of an exception.
                editOperationHandle.AbortEditing();
            }
            catch (Exception)
            {
                editOperationHandle.AbortEditing();
                // Other failures roll back the edits first and are then rethrown with their
                // original stack.
                throw;
            }
            // Reached only after an abort; callers must treat null as "nothing imported".
            return null;
        }

        #endregion        

        /// <summary>
        /// Validates importer state
        /// </summary>
        protected virtual void Validate()
        {
        }           

        #region Constructors

        /// <summary>
        /// Creates new <see cref="FogSmartProjectDataImporter"/>. 
        /// </summary>
        protected FogSmartProjectDataImporter()
            : base()
        { }       

        #endregion
    }
}
