/*
 * Holds the rows of a profile table in order. Rows can be read or replaced by index, or appended
 * singly or in bulk. Setting names can be listed for all rows, and rows can be filtered by one
 * setting name.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class TableRowArray : ITableRowArray
    {
        #region Implementation of ITableRowArray

        public IProfileTableRow this[int index]
        {
            get
            {
                // An index outside 0 to Count-1 gives null instead of throwing.
                if (index < 0 || index >= Count)
                {
                    return null;
                }
                return m_rows[index];
            }
            set
            {
                // Writing outside the range appends instead of failing. With 2 rows, setting index
                // 10 or -1 adds the row at index 2.
                if (index < 0 || index >= Count)
                {
                    Add(value);
                    return;
                }
                m_rows[index] = value;
            }
        }

        public void AddRows(IEnumerable<IProfileTableRow> profileTableRows)
        {
            foreach (IProfileTableRow profileTableRow in profileTableRows)
            {
                this.Add(profileTableRow);
            }
        }

        #endregion

        protected List<IProfileTableRow> m_rows = new List<IProfileTableRow>();

        #region Implementation of ITableRowArray

        public void Add(IProfileTableRow profileTableRow)
        {
            m_rows.Add(profileTableRow);
        }

        public int Count => m_rows.Count;

        public void Clear()
        {
            m_rows.Clear();
        }

        public IList<string> GetSettingNames()
        {
            List<string> settingNames = new List<string>();
            int numRows = Count;
            for (int i = 0; i < numRows; i++)
            {
                // One name per row, in row order, with duplicates and nulls kept as they are.
                settingNames.Add(m_rows[i].SettingName);
            }
            return settingNames;
        }

        public IEnumerable<IProfileTableRow> GetRowsCorrespondingToSetting(string settingName)
        {
            // A deferred query. Rows are matched with exact string equality when the result is
            // enumerated, so rows added or removed before then are reflected.
            return m_rows.Where(row => row.SettingName == settingName).AsEnumerable();
        }

        #endregion

        #region Implementation of IEnumerator

        public IEnumerator<IProfileTableRow> GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        #endregion
    }
}
