/*
 * Holds a row's settings and its ordered list of cells. Add(item) stores a cell as it is, while
 * the number and string overloads wrap the value in a new TableRowItem. Enumeration yields the
 * cells in the order they were added.
 */
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    /// <summary>
    /// A row of the profile table: one cell per manhole or pipe it is linked to.
    /// </summary>
    internal class ProfileTableRow : IProfileTableRow
    {
        private readonly List<ITableRowItem> m_cells = new List<ITableRowItem>();

        public ProfileTableRow(string settingName, string caption, string unit, RowLinkTarget rowLinkTarget)
        {
            SettingName = settingName;
            Caption = caption;
            // Only the constructor turns a null unit into an empty string; the Unit setter stores
            // whatever it is given, null included.
            Unit = unit ?? string.Empty;
            RowLinkTarget = rowLinkTarget;
        }

        public RowLinkTarget RowLinkTarget { get; set; }

        public RowDataRepresentationMode DataRepresentation { get; set; }

        public string SettingName { get; set; }

        public string Caption { get; set; }

        public string Unit { get; set; }

        public int Count
        {
            get { return m_cells.Count; }
        }

        public ITableRowItem this[int index]
        {
            // An index outside 0 to Count-1 throws from the underlying List.
            get { return m_cells[index]; }
            set { m_cells[index] = value; }
        }

        public void Add(ITableRowItem item)
        {
            m_cells.Add(item);
        }

        public void Add(double value)
        {
            m_cells.Add(new TableRowItem(value));
        }

        public void Add(int value)
        {
            m_cells.Add(new TableRowItem(value));
        }

        public void Add(string value)
        {
            m_cells.Add(new TableRowItem(value));
        }

        public void Clear()
        {
            m_cells.Clear();
        }

        /// <summary>
        /// The new empty cell is not added to the row; the caller must pass it to Add(item).
        /// </summary>
        public ITableRowItem CreateCell()
        {
            return new TableRowItem();
        }

        public IEnumerator<ITableRowItem> GetEnumerator()
        {
            return m_cells.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator uses the typed one, so both give the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
