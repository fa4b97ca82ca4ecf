/*
 * Turns an element definition's UiName into display text by using it as a resource key and falling
 * back to the raw name.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;
using System.Resources;
using System.Xml.Serialization;

namespace FOG.Project.Structure.Core
{
    public class FogDataLayerDefinitionParser : IFogDataLayerDefinitionParser
    {
        public FogDataLayerDefinitionParser()
        {
            ResourceManager = Resources.ResourceManager;
        }

        [XmlIgnore]
        public ResourceManager ResourceManager { get; protected set; }

        public string GetDisplayName(IDatabaseStructureElementDefinition elementDefinition)
        {
            ElementDescription d = elementDefinition as ElementDescription;
            if (d == null || d.UiName == null)
            {
                return null;
            }

            // Non-ElementDescription definitions and those without a UiName yield null above;
            // GetString returns null for a missing key, so a UiName such as "Roads" with no
            // resource entry displays as "Roads".
            return ResourceManager.GetString(d.UiName) ?? d.UiName;
        }
    }
}
