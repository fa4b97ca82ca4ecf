/*
 * A profile table row with a caption, unit, setting name and link target, plus an indexable list
 * of cells. These four values match the parameters of
 * ILongitudinalProfileDataset.ConstructTableRow. Cells are added as items or from a double, int or
 * string, and CreateCell makes a new one.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IProfileTableRow : IProfileTableRowSettings, IEnumerable<ITableRowItem>
    {
        RowLinkTarget RowLinkTarget { get; set; }
        string SettingName { get; set; }
        string Caption { get; set; }
        string Unit { get; set; }

        int Count { get; }
        ITableRowItem this[int index] { get; set; }

        void Add(ITableRowItem item);
        void Add(double value);
        void Add(int value);
        void Add(string value);

        void Clear();

        ITableRowItem CreateCell();
    }
}
