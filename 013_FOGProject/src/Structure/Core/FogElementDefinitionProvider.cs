/*
 * Supplies an element's structure definition, a display name from the layer definition parser, and
 * a default layer name. The layer name is the element description's tag, localized through the
 * structure definition when that definition supports localization. All three constructor inputs
 * are required.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure.Core
{
    public class FogElementDefinitionProvider : IFogDbSetDefinitionProvider
    {
        public FogElementDefinitionProvider(IDatabaseStructureElementDefinition elementDefinition, IFogDataLayerDefinitionParser layerDefinitionParser, IDatabaseStructureDefinition structureDefinition)
        {
            if (elementDefinition == null)
                throw new ArgumentNullException("elementDefinition");
            
            if (layerDefinitionParser == null)
                throw new ArgumentNullException("layerDefinitionParser");
            
            if (structureDefinition == null)
                throw new ArgumentNullException("structureDefinition");

            ElementDefinition = elementDefinition;
            LayerDefinitionParser = layerDefinitionParser;
            StructureDefinition = structureDefinition;
        }

        public IDatabaseStructureElementDefinition ElementDefinition { get; private set; }

        private IFogDataLayerDefinitionParser LayerDefinitionParser { get; set; }
        private IDatabaseStructureDefinition StructureDefinition { get; set; }

        public string GetDisplayName()
        {
            return LayerDefinitionParser.GetDisplayName(ElementDefinition);
        }

        public string GetLayerName()
        {
            var localizing = StructureDefinition as ILocalizing;
            // The cast assumes the element definition is an ElementDescription; any other
            // implementation throws InvalidCastException.
            var alias = ((ElementDescription)ElementDefinition).DefaultLayerNameTag;
            // Without a localizer the raw tag is returned; a null tag stays null and is never
            // passed to Localize.
            if (localizing == null || alias == null)
                return alias;
            return localizing.Localize(alias);
        }
    }
}
