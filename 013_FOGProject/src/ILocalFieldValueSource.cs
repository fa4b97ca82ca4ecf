/*
 * A property value source tied to a named field.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public interface ILocalFieldValueSource : IPropertyValueSource
    {
        string FieldName { get; }
    }
}
