/*
 * Separates mapping a value to a field from field-to-field mapping; values start at one.
 */
namespace FOG.Project.DataTransfer
{
    public enum FieldMappingType
    {
        ValueToField = 1,
        FieldToField = 2
    };
}
