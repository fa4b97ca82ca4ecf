/*
 * Builds inflow limitations for a set of catchments inside one workspace edit operation.
 * Parameters yields one parameter set per catchment, and each set is wrapped in a single-catchment
 * constructor that is created lazily and then reused, so consequence validation and construction
 * work on the same instances. ConstructLimitation checks its inputs and runs every single
 * constructor. It then redraws the catchment connection lines for the processed ids before
 * committing the edit, and any failure aborts the edit and rethrows.
 */
namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    using System;
    using System.Linq;

    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Catchment.Connection;
    using FOG.Project.HystemExtran7.ConnectionLines;
    using FOG.Project.HystemExtran7.Properties;

    internal class InflowLimitationConstructor
    {
        /// <summary>
        /// Created once from the current Parameters and Structure; later changes to either property
        /// do not rebuild the array.
        /// </summary>
        private SingleInflowLimitationConstructor[] m_constructors;

        public IFogStructure Structure { get; set; }

        public InflowLimitationConstructorParameters Parameters { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        public void ValidateConstructionConsequences()
        {
            // This path does not run ValidateInputParameters, so Structure and Parameters must
            // already be set.
            this.InitializeConstructorsIfRequired();
            foreach (var constructor in this.m_constructors)
            {
                constructor.ValidateConstructionConsequences();
            }
        }

        private void InitializeConstructorsIfRequired()
        {
            if (this.m_constructors == null)
            {
                // Enumerating Parameters yields one parameter set per catchment, so the array
                // holds one constructor per catchment, in catchment order.
                this.m_constructors = this.Parameters.Select(parameterSet => new SingleInflowLimitationConstructor { Parameters = parameterSet, Structure = this.Structure }).ToArray();
            }
        }

        public void ConstructLimitation()
        {
            // Validation runs first so that a missing Structure or Parameters fails with a clear
            // message before the lazy initialization uses them.
            this.ValidateInputParameters();
            this.InitializeConstructorsIfRequired();
            this.ConstructLimitationWithingOperation();
        }

        private void ValidateInputParameters()
        {
            if (this.Structure == null)
            {
                throw new InvalidOperationException("Structure is not specified");
            }

            if (this.Parameters == null)
            {
                throw new InvalidOperationException("Parameters is not specified");
            }

            this.Parameters.Validate();

            if (this.ProgressBar == null)
            {
                // Supplying a dummy bar lets later code call ProgressBar without a null check.
                this.ProgressBar = new DummyProgressBar();
            }
        }

        private void ConstructLimitationWithingOperation()
        {
            this.InitializeConstructorsIfRequired();
            var editOperation = FogWorkspaceEditingOperation.Create(this.Structure.Workspace);
            try
            {
                editOperation.StartEditing();

                // Three progress steps are reserved per catchment, e.g. four catchments give a
                // total of 12.
                this.ProgressBar.Initialize(Resources.INFLOW_LIMITATION_CONSTRUCTION, 3 * this.Parameters.CatchmentIds.Count());

                foreach (var constructor in this.m_constructors)
                {
                    constructor.ConstructLimitation();
                }

                var heConnectionLineBuilder = new He7ConnectionLineBuilder(this.Structure);

                // update catchment graphic
                var heItemsForConnectionLineVisualization = new HeItemsForConnectionLineVisualization(this.Structure["Catchment"])
                {
                    Ids = this.Parameters.CatchmentIds,
                    UseSelectedItemsOnly = false
                };

                // Runs after all limitations exist, so the redrawn connection lines cover every
                // catchment id, not only the selected items.
                heConnectionLineBuilder.BuildForAreas(heItemsForConnectionLineVisualization);

                editOperation.StopEditing(Resources.INFLOW_LIMITATION_CONSTRUCTION);
            }
            catch (Exception)
            {
                // Aborting before rethrowing keeps a failed construction from being committed,
                // while the caller still sees the original exception.
                editOperation.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// Takes the value from the first per-catchment constructor, so the constructors must
        /// already exist; with several catchments the others are ignored.
        /// </summary>
        internal double GetRainFlowLimitationAbsoluteForSingleCatchment()
        {
            return this.m_constructors.First().GetRainFlowLimitationAbsolute();
        }
    }
}
