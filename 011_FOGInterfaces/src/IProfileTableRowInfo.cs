/*
 * Describes a row by name, caption, units and link target, and builds the table row from a profile
 * dataset.
 */
namespace FOG.Interfaces
{
    public interface IProfileTableRowInfo
    {
        string Name { get; }
        string Caption { get; }
        string Units { get; }
        RowLinkTarget Target { get; }
        IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset);
    }
}
