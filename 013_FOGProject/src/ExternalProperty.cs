/*
 * Declares a property whose value comes from another group's property: the constructor binds it to
 * an ExternalPropertyValueSource with that group and property name, and no local field.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class ExternalProperty :
        ObjectProperty, IExternalProperty
    {
        public ExternalProperty(string name, FogObjectPropertyType dataType, string externalGroupName, string externalPropertyName)
            : base(name, dataType)
        {
            ValueSource = new ExternalPropertyValueSource(externalGroupName, externalPropertyName);
        }
    }
}
