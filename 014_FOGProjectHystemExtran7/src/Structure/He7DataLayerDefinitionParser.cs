/*
 * Parses data layer definitions with the base parser, after the constructor sets its resource
 * manager to the common library's resources.
 */
using FOG.Project.Structure.Core;

namespace FOG.Project.HystemExtran7.Structure
{
    using FOG.Common;
    using FOG.Interfaces;
    using FOG.Project.Structure.Localization;

    /// <summary>
    /// Parse the DataLayer Definitions
    /// </summary>
    internal class He7DataLayerDefinitionParser : FogDataLayerDefinitionParser
    {
        public He7DataLayerDefinitionParser()
        {
            ResourceManager = Common.Properties.Resources.ResourceManager;
        }
    }
}
