/*
 * Holds the public, read-only description of a database set, copied from a definition provider in
 * Initialize; DisplayName and LayerName are left for subclasses to set.
 */
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    public class FogPublicDbSetDefinition : IFogPublicDbSetDefinition
    {
        public virtual void Initialize(IFogDbSetDefinitionProvider definitionProvider)
        {
            var def = definitionProvider.ElementDefinition;
            InternalName = def.InternalName;
            DBName = def.DatabaseName;
            GeometryType = def.GeometryType;
        }

        /// <summary>
        /// XmlIgnore keeps these values out of XML serialization, so they exist only after
        /// Initialize has run.
        /// </summary>
        [XmlIgnore] public string InternalName { get; private set; }
        [XmlIgnore] public string DBName { get; private set; }
        [XmlIgnore] public string DisplayName { get; protected set; }
        [XmlIgnore] public string LayerName { get; protected set; }
        [XmlIgnore] public GeometryType GeometryType { get; private set; }
    }
}
