/*
 * A table row info that also names an element, its field names and a separator.
 */
namespace FOG.Interfaces
{
    public interface IProfileObjectPropertyRowInfo : IProfileTableRowInfo
    {
        string ElementName { get; }
        string[] FieldNames { get; }
        string Separator { get; }
    }
}
