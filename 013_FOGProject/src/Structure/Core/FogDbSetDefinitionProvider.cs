/*
 * Hands a structure element definition, plus a display name resolved by the layer definition
 * parser, to code that builds data layer sets; both constructor inputs are required.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class FogDbSetDefinitionProvider : IFogDbSetDefinitionProvider
    {
        public FogDbSetDefinitionProvider(IDatabaseStructureElementDefinition elementDefinition, IFogDataLayerDefinitionParser layerDefinitionParser)
        {
            if (elementDefinition == null)
                throw new ArgumentNullException("elementDefinition");
            
            if (layerDefinitionParser == null)
                throw new ArgumentNullException("layerDefinitionParser");

            ElementDefinition = elementDefinition;
            LayerDefinitionParser = layerDefinitionParser;
        }

        public IDatabaseStructureElementDefinition ElementDefinition { get; private set; }

        private IFogDataLayerDefinitionParser LayerDefinitionParser { get; set; }

        public string GetDisplayName()
        {
            return LayerDefinitionParser.GetDisplayName(ElementDefinition);
        }

        /// <summary>
        /// No layer name is derived here, so callers get an empty string rather than null.
        /// </summary>
        public string GetLayerName()
        {
            return string.Empty;
        }
    }
}
