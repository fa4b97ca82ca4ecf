/*
 * Parameter set built around a single Simulation2D dataset. The constructor sets the element name
 * and the texts shown to the user. The dataset is built from Structure as an essential component.
 * When an Extran parameter set is renamed, items that refer to it by its old name take the new
 * one.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D;
using log4net;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D
{
    class He7Simulation2DParameterSet : FogSingleDatasetParameterSet<IHe7Simulation2D>,IHe7Simulation2DParameterSet
    {
        public He7Simulation2DParameterSet()
        {
            // Same element name that He7Simulation2DDataset reports.
            ElementName = "Simulation2DParameters";
            Category = Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
            DisplayName = Resources.PARAMETERS_SIMULATION_2D;
        }
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            // Runs after the base step, so the base components exist before this dataset is
            // attached.
            Dataset = new He7Simulation2DDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7Simulation2DControl(Structure);
        }

        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            // Renames in any other element are ignored.
            if (elementName == "ExtranParameterSets")
            {
                foreach (var simulation2DParameter in Dataset.Items)
                {
                    // Exact string match: items holding "A" become "B" when "A" is renamed to "B",
                    // while "a" is left alone.
                    if (simulation2DParameter.ExtranParameterSet == oldName)
                    {
                        simulation2DParameter.ExtranParameterSet = newName;
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface member that exposes the same Dataset instance through the interface
        /// type.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Simulation2D> IHe7Simulation2DParameterSet.Dataset
        {
            get { return Dataset; }
        }
    }
}
