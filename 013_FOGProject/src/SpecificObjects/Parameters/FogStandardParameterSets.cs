/*
 * Fills and prepares this parameter-set collection for a structure: Initialize stores the
 * structure, appends plugin-supplied parameter sets, then initializes every set in the collection.
 */
using FOG.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Project.SpecificObjects.Parameters
{
    public abstract class FogStandardParameterSets : FogParameterSets
    {
        public override void Initialize(IFogStructure structure)
        {
            Structure = structure;
            // Runs after Structure is set, which it reads, and before the loop, so plugin sets get
            // initialized too.
            AddPluginParameterSets();
            foreach (IFogParameterSet parameterSet in this)
            {
                parameterSet.Initialize(structure);
            }
        }

        private void AddPluginParameterSets()
        {
            // Adds nothing when Structure is null or its configuration manager offers no plugin
            // factories.
            if (Structure != null && Structure.Extension.ConfigurationManager is IFogPluginFactoriesProvider pluginFactoriesProvider)
            {
                IEnumerable<IFogParameterSet> parameterSetsEnum = pluginFactoriesProvider.PluginFactories.GetListPluginParameterSets(this);
                foreach (IFogParameterSet parameterSet in parameterSetsEnum)
                {
                    Add(parameterSet);
                }
            }
        }
    }

}
