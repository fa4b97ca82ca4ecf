/*
 * Describes one column of the group-editing table: name, caption, units, width, source field and
 * index, read-only state and whether it can show statistics.
 */
namespace FOG.Interfaces
{
    public interface IFogGroupEditingTableColumn
    {
        string Name { get; }
        string Caption { get; }
        string Units { get; }
        int Width { get; set; }
        string FieldName { get; }
        int FieldIndex { get; }

        bool CanHaveStatistics { get; }

        bool IsReadOnly { get; }
    }
}
