using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets
{
    /// <summary>
    /// Parameter set for streets
    /// </summary>
    internal class He7StreetsParameterSet : FogSingleDatasetParameterSet<IHe7Street>, IHe7StreetsParameterSet
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="He7StreetsParameterSet"/> class.
        /// </summary>
        public He7StreetsParameterSet()
        {
            // This must match the element name of He7StreetsDataset, so that the parameter set and
            // its dataset refer to the same element.
            ElementName = "Streets";
            DisplayName = Properties.Resources.PARAMETERS_STREETS;
            Category = Properties.Resources.PARAMETERS_CATEGORY_OTHER;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Create the essential components for the parameter set
        /// </summary>
        protected override void CreateEssentialComponents()
        {
            // Base components are created first so that Structure is available when the dataset is
            // built from it.
            base.CreateEssentialComponents();

            // The dataset is built only once the structure exists, and it must not be built in the
            // constructor.
            this.Dataset = new He7StreetsDataset(Structure);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the control.
        /// </summary>
        /// <returns></returns>
        public override IFogParameterControl CreateControl()
        {
            // Each call returns a new control instance, so a control is never shared between
            // callers.
            return new He7StreetsControl();
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Gets the dataset.
        /// </summary>
        /// <value>The dataset.</value>
        IFogUniqueIdRowProviderDataset<IHe7Street> IHe7StreetsParameterSet.Dataset => base.Dataset;

        #endregion
    }
}
