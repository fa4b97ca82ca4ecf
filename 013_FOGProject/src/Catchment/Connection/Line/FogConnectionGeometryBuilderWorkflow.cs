using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Creates connections between areas and special points
    /// </summary>
    /// <typeparam name="TParameters">Parameters for connections</typeparam>
    public abstract class FogConnectionGeometryBuilderWorkflow<TParameters> where TParameters : class
    {
        /// <summary>
        /// Common parameters for connections
        /// </summary>
        protected TParameters m_parameters;

        /// <summary>
        /// Initialize instance
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="operationName">Message displayed</param>
        protected FogConnectionGeometryBuilderWorkflow(IFogStructure structure, string operationName)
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
        /// new instance of execution class
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="operationName"></param>
        /// <returns></returns>
        protected abstract FogConnectionGeometryBuilder<TParameters> CreateBuilder(IFogStructure structure, string operationName);


        /// <summary>
        /// Display dialog for connection options
        /// </summary>
        /// <param name="parent"></param>
        /// <returns>null if dialog canceled</returns>
        protected abstract TParameters ShowSettingDialog(IWin32Window parent);

        /// <summary>
        /// Default settings
        /// </summary>
        /// <returns></returns>
        protected abstract TParameters GetDefaultParameters();

        /// <summary>
        /// Remove objects from collections which already has connections to target points
        /// </summary>
        /// <param name="parameters">settings for new connections</param>
        protected abstract void PostValidateSourcesAndTargets(TParameters parameters);

        /// <summary>
        /// Operation Name
        /// </summary>
        private string OperationName { get; }

        /// <summary>
        /// areas
        /// </summary>
        protected readonly HashSet<IFogElement> m_areaElements = new HashSet<IFogElement>();

        /// <summary>
        /// target points for connections
        /// </summary>
        protected readonly HashSet<IFogElement> m_targetElements = new HashSet<IFogElement>();

        /// <summary>
        /// Validate sources are exist
        /// </summary>
        /// <returns></returns>
        public virtual bool CanBuild()
        {
            // True when any target is non-empty; otherwise true only when some area is non-empty,
            // so both being empty is the only false case.
            if (!m_targetElements.Any(targetElement => !targetElement.IsEmpty))
            {
                return m_areaElements.Any(areaElement => !areaElement.IsEmpty);
            }

            return true;
        }

        /// <summary>
        /// Display dialog for settings then execute
        /// </summary>
        /// <param name="progressBar"></param>
        /// <param name="parent"></param>
        public void Build(IFogProgressBar progressBar, IWin32Window parent)
        {
            var parameters = this.ShowSettingDialog(parent);
            // A cancelled dialog yields null parameters, which the private Build treats as a
            // silent no-op.
            this.Build(progressBar, parameters);
        }

        /// <summary>
        /// Calculate all new connections using parameters from previos settings
        /// </summary>
        /// <param name="progressBar"></param>
        public void BuildForAll(IFogProgressBar progressBar)
        {
            // Skips the dialog and uses default parameters for all elements.
            var parameters = GetDefaultParameters();
            this.Build(progressBar, parameters);
        }

        /// <summary>
        /// Create connections
        /// </summary>
        /// <param name="progressBar">progress</param>
        /// <param name="parameters">parameters</param>
        private void Build(IFogProgressBar progressBar, TParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }
            // Runs before the count check because it may remove sources or targets that already
            // have connections, possibly emptying a set.
            PostValidateSourcesAndTargets(parameters);
            if (m_targetElements.Count == 0 || m_areaElements.Count == 0)
            {
                return;
            }
            var builder = CreateBuilder(Structure, OperationName);

            // The layer is refreshed here too, even when the builder throws before its own
            // refresh.
            try
            {
                builder.Build(m_areaElements, parameters, progressBar);
            }
            finally
            {
                // refresh elements own connection dependence
                this.Structure["ConnectionLine"].Refresh();
            }
        }
    }
}
