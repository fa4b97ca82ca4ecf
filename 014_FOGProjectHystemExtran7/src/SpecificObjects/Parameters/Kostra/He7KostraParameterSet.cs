/*
 * Registers Kostra as a parameter set backed by a single dataset. The constructor sets the element
 * name, and takes the display name and category from resources. CreateEssentialComponents runs the
 * base setup and then builds the He7KostraDataset on Structure. CreateControl supplies the editing
 * control.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra
{
    /// <inheritdoc cref="He7KostraDataset" />
    /// <remarks>Based on <see cref="FogSingleDatasetParameterSet{T}" />.</remarks>
    internal sealed class He7KostraParameterSet : FogSingleDatasetParameterSet<IHe7Kostra>, IHe7KostraParameterSet
    {
        #region Constructors

        public He7KostraParameterSet()
        {
            ElementName = "Kostra";
            DisplayName = FOG.Project.HystemExtran7.Properties.Resources.PARAMETERS_KOSTRA;
            Category = FOG.Project.HystemExtran7.Properties.Resources.PARAMETERS_CATEGORY_OTHER;
        }

        #endregion

        #region Methods

        protected override void CreateEssentialComponents()
        {
            // The dataset is created only after the base setup has run, and it receives the
            // current Structure.
            base.CreateEssentialComponents();
            Dataset = new He7KostraDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7KostraControl();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Explicit interface member that returns the same Dataset object under the interface's
        /// dataset type.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Kostra> IHe7KostraParameterSet.Dataset => Dataset;

        #endregion
    }
}
