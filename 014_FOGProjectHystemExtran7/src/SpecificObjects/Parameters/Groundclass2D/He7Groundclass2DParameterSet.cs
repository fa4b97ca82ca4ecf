using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;
using FOG.Project.GUI.DataGrid;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    /// <summary>
    /// HYSTEM-EXTRAN 7.x 2D-Ground, also known as Groundclass
    /// </summary>
    internal sealed class He7Groundclass2DParameterSet : FogSingleDatasetParameterSet<IHe7Groundclass2D>, IHe7Groundclass2DParameterSet
    {
        /// <summary>
        /// Creates new instance
        /// </summary>
        public He7Groundclass2DParameterSet()
        {
            // Kept equal to the dataset's ElementName so the parameter set and its dataset read
            // and write the same XML element.
            base.ElementName = "Groundtypes";
            base.Category = Resources.PARAMETERS_CATEGORY_MODELGENERATION;
            base.DisplayName = Resources.PARAMETERS_GROUNDCLASS;
        }

        /// <summary>
        /// Called to cretae mandatory components
        /// </summary>
        protected override void CreateEssentialComponents()
        {
            // The base components are built first because the dataset constructor takes
            // base.Structure.
            base.CreateEssentialComponents();

            base.Dataset = new He7Groundclass2DDataset(base.Structure);
        }

        /// <summary>
        /// Creates control visible in editor
        /// </summary>
        public override IFogParameterControl CreateControl()
        {
            return new He7Groundclass2DControl();
        }

        /// <summary>
        /// Gets reference to groundclass datset
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Groundclass2D> IHe7Groundclass2DParameterSet.Dataset
        {
            get
            {
                // Exposes the same dataset instance as the base, typed for callers that only know
                // the interface.
                return base.Dataset;
            }
        }
    }
}
