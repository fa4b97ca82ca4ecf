/*
 * Names a lookup table by its table, id field and lookup field.
 */
namespace FOG.Interfaces
{
    public interface ILookupTableReference
    {
        string TableName { get; }
        string IdFieldName { get; }
        string LookupFieldName { get; }
    }
}
