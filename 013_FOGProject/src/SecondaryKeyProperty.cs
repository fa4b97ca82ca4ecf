/*
 * Declares a key property stored in a local field named after it, which also points at a property
 * of another group. Both constructors produce the same SecondaryKeyPropertyValueSource. The link
 * overload reads GroupName and PropertyName from the link, so a null link throws
 * NullReferenceException.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class SecondaryKeyProperty :
        ObjectProperty, IInternallyStoredProperty, IExternalProperty
    {
        public SecondaryKeyProperty(string name, FogObjectPropertyType dataType, string externalGroupName, string externalPropertyName)
            : base(name, dataType)
        {
            ValueSource = new SecondaryKeyPropertyValueSource(name, externalGroupName, externalPropertyName);
        }

        public SecondaryKeyProperty(string name, FogObjectPropertyType dataType, IExternalPropertyLink externalPropertyLink)
            : base(name, dataType)
        {
            ValueSource = new SecondaryKeyPropertyValueSource(name, externalPropertyLink.GroupName, externalPropertyLink.PropertyName);
        }
    }
}
