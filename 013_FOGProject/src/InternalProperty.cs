/*
 * Declares a property stored only in its own local field, whose name is the property name.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class InternalProperty :
        ObjectProperty, IInternallyStoredProperty
    {
        public InternalProperty(string name, FogObjectPropertyType dataType)
            : base(name, dataType)
        {
            ValueSource = new LocalFieldValueSource(name);
        }
    }
}
