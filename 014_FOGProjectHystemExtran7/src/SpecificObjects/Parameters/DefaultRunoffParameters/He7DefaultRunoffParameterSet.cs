/*
 * Parameter set for the default runoff parameters. The constructor sets the element name plus a
 * display name and category taken from resources. It builds its dataset during essential component
 * setup, supplies the editing control, and exposes the dataset through its interface.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters
{
    internal sealed class He7DefaultRunoffParameterSet : 
        FogSingleDatasetParameterSet<IHe7DefaultRunoffParameters>, 
        IHe7DefaultRunoffParameterSet
    {
        public He7DefaultRunoffParameterSet()
        {
            ElementName = "DefaultRunoffParameters";
            DisplayName = Properties.Resources.PARAMETERS_DEFAULT_RUNOFF_PARAMETERS;
            Category = Properties.Resources.PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            // The dataset is created only after the base components, and it is built from the
            // set's Structure.
            base.CreateEssentialComponents();
            Dataset = new He7DefaultRunoffParametersDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7DefaultRunoffParametersControl();
        }

        /// <summary>
        /// The explicit interface member returns the same Dataset instance under the interface's
        /// typed form.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> IHe7DefaultRunoffParameterSet.Dataset
        {
            get { return Dataset; }
        }
    }
}
