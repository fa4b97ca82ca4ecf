/*
 * Describes a named, typed property with default and current values, a lookup table reference and
 * a value source.
 */
namespace FOG.Interfaces
{
    public interface IObjectProperty
    {
        string Name { get; }
        FogObjectPropertyType DataType { get; }
        object DefaultValue { get; set; }
        object Value { get; set; }
        ILookupTableReference LookupTable { get; set; }
        IPropertyValueSource ValueSource { get; set; }
    }
}
