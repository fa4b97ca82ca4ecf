/*
 * Holds one table row as an ordered list of cell values of any type. Each typed constructor starts
 * the row with one value, and the Add overloads box ints and doubles into the same object list.
 * The separator falls back to "/" whenever no custom one is set.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class TableRowItem : ITableRowItem
    {
        private const string SEPARATOR = "/";

        private string m_separator = null;

        protected List<object> m_objects = new List<object>();

        public TableRowItem()
        {
        }

        public TableRowItem(string value)
        {
            m_objects.Add(value);
        }

        public TableRowItem(int value)
        {
            m_objects.Add(value);
        }

        public TableRowItem(double value)
        {
            m_objects.Add(value);
        }

        #region Implementation of ITableRowText


        public object this[int index]
        {
            get
            {
                // Reads outside 0 to Count-1 return null.
                if (index < 0 || index >= Count)
                {
                    return null;
                }
                return m_objects[index];
            }
            set
            {
                // Unlike TableRowArray, a write outside the range is silently ignored rather than
                // appended.
                if (index >= 0 && index < Count)
                {
                    m_objects[index] = value;
                }
            }
        }
        #endregion

        #region Implementation of ITableRowItem
        public void Add(double item)
        {
            m_objects.Add(item);
        }

        public void Add(int item)
        {
            m_objects.Add(item);
        }

        public void Add(string item)
        {
            m_objects.Add(item);
        }

        public void Add(object item)
        {
            m_objects.Add(item);
        }

        public IEnumerable<object> Values => m_objects;

        public int Count => m_objects.Count;

        public void Clear()
        {
            m_objects.Clear();
        }
        #endregion

        public string Separator
        {
            // A null field means no custom separator, so assigning null restores "/".
            get => m_separator ?? SEPARATOR;
            set => m_separator = value;
        }
    }
}
