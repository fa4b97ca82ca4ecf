using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Base class for workflows calculating connections
    /// </summary>
    public abstract class FogConnectionGeometryBuilder<TParameters> where TParameters : class
    {
        /// <summary>
        /// Initialize operations and share them
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="operationName">Display message</param>
        protected FogConnectionGeometryBuilder(IFogStructure structure, string operationName)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }
            if (operationName == null)
            {
                throw new ArgumentNullException("operationName");
            }
            this.Structure = structure;
            OperationName = operationName;
        }

        /// <summary>
        /// Structure
        /// </summary>
        protected IFogStructure Structure { get; }

        /// <summary>
        /// Operation Name
        /// </summary>
        protected string OperationName { get; }

        /// <summary>
        /// Execute operation for single element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="parameters"></param>
        /// <param name="progressBar"></param>
        protected abstract void BuildUnsafeForElement(IFogElement element, TParameters parameters, IFogProgressBar progressBar);

        /// <summary>
        /// create connections
        /// </summary>
        /// <param name="areaElements">elements we generate connections for</param>
        /// <param name="parameters">common settings to target points</param>
        /// <param name="progressBar">progress bar</param>
        public void Build(HashSet<IFogElement> areaElements, TParameters parameters, IFogProgressBar progressBar)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            // An empty set returns before any edit operation starts, so no empty operation is
            // recorded. A null set throws here.
            if (areaElements.Count == 0)
            {
                return;
            }
            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }
            FogWorkspaceEditingOperation operation = null;
            try
            {
                // All element builds run in one edit operation, so a failure in any element rolls
                // back every element.
                operation = FogWorkspaceEditingOperation.Create(this.Structure.Workspace);
                operation.StartEditing();
                BuildUnsafe(areaElements, parameters, progressBar);
                operation.StopEditing(OperationName);
            }
            catch (Exception)
            {
                // Operation is null if Create itself threw, so there is nothing to abort.
                operation?.AbortEditing();
                // report exception outside
                throw;
            }
            finally
            {
                // Runs on success and failure, so the line layer always shows the committed or
                // restored state.
                this.Structure["ConnectionLine"].Refresh();
            }
        }

        /// <summary>
        /// Build connections for every area element with shared progress
        /// </summary>
        private void BuildUnsafe(HashSet<IFogElement> areaElements, TParameters parameters, IFogProgressBar progressBar)
        {
            // Splits progress into one equal share per element, for example 4 elements get a
            // quarter each.
            progressBar.PrepareSimpleTaskSharing(areaElements.Count);
            progressBar.Message = OperationName;

            foreach (var areaElement in areaElements)
            {
                // Disposing the share coverer marks that element's share complete even if the
                // element does no steps.
                using (var elementProgress = progressBar.CreateShareCoverer())
                {
                    BuildUnsafeForElement(areaElement, parameters, elementProgress);
                }
            }
        }
    }
}
