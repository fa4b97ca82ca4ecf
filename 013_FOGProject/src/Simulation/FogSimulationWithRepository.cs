/*
 * Base for simulations backed by a result repository. It adds a check that the repository's
 * computation root is set and exists before a run. A root that is not set starts the interactive
 * path locator once, and the repository location is then refreshed.
 */
using FOG.Interfaces;

namespace FOG.Project.Simulation
{
    public abstract class FogSimulationWithRepository : FogSimulation
    {
        protected FogSimulationWithRepository(IFogProject project)
            : base(project)
        {
        }

        #region Properties

        public IFogResultRepository ResultRepository { get; protected set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false if the folder is still unset after prompting. Throws
        /// FogSimulationException if a folder is set but invalid. Otherwise returns true.
        /// Subclasses must assign ResultRepository first.
        /// </summary>
        protected bool ValidateMainComputationDirectory()
        {
            ResultRepository.UpdateComputationRootLocation();
            if (ResultRepository.ComputationFolderUnspecified)
            {
                InitializeComputationPathIfNecessary();

                // recheck after retrieving computation folder
                ResultRepository.UpdateComputationRootLocation();
            }
            if (ResultRepository.ComputationFolderUnspecified)
            {
                return false;
            }
            if (ResultRepository.ComputationFolderInvalid)
            {
                throw new FogSimulationException(
                    string.Format("Can't find computation directory '{0}'", ResultRepository.RootDirectory ?? string.Empty));
            }
            return true;
        }

        private void InitializeComputationPathIfNecessary()
        {
            // The returned path is discarded. Only the locator's effect on project metadata
            // matters, and its UserCanceledException propagates.
            new FogComputationPathLocator(m_project).GetAndValidateComputationPath();
        }

        #endregion
    }
}
