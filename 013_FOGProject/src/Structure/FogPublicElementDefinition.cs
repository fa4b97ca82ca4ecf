/*
 * Extends the set description with element data: display and layer names from the provider's
 * methods, and prefix, class type and group editing flag from the element description.
 */
using System.Xml.Serialization;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
    public class FogPublicElementDefinition : FogPublicDbSetDefinition
    {
        public override void Initialize(IFogDbSetDefinitionProvider definitionProvider)
        {
            base.Initialize(definitionProvider);

            DisplayName = definitionProvider.GetDisplayName();
            LayerName = definitionProvider.GetLayerName();

            // The cast requires the provider's definition to be an ElementDescription and throws
            // otherwise.
            var def = (ElementDescription) definitionProvider.ElementDefinition;
            Prefix = def.Prefix;
            IsAllowGroupEditing = def.IsAllowGroupEditing;
            ClassType = def.ClassType;
        }

        [XmlIgnore] public string Prefix { get; protected set; }
        [XmlIgnore] public ObjectClassType ClassType { get; private set; }
        [XmlIgnore] public bool IsAllowGroupEditing { get; private set; }
    }
}
