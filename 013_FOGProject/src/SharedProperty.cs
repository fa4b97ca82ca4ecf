/*
 * Defines an object property whose value source is set at construction from its name and external
 * links.
 */
namespace FOG.Project
{
    public class SharedProperty : ObjectProperty
    {
        public SharedProperty(string name, FOG.Interfaces.FogObjectPropertyType dataType, params IExternalPropertyLink[] externalLinks) : base(name, dataType)
        {
            // When the constructor is called with no links, params passes an empty array here, not
            // null.
            base.ValueSource = new MultimirrorPropertyValueSource(name, externalLinks);
        }
    }

}
