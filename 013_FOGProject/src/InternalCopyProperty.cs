/*
 * Declares a property stored in a local field named after the property, which also names the group
 * and property it is copied from. Its source is an InternalCopyPropertyValueSource.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class InternalCopyProperty :
        ObjectProperty, IInternallyStoredProperty, IExternalProperty
    {
        public InternalCopyProperty(string name, FogObjectPropertyType dataType, string externalGroupName, string externalPropertyName)
            : base(name, dataType)
        {
            ValueSource = new InternalCopyPropertyValueSource(name, externalGroupName, externalPropertyName);
        }
    }
}
