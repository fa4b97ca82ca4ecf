using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    /// <summary>
    /// Drop-down list filled from the rows of a table: each entry shows the value field and
    /// stands for the id field of its row.
    /// </summary>
    public class FOGTableFieldControl : ComboBox
    {
        private sealed class TableItem
        {
            public object Id;
            public string Name;

            public override string ToString()
            {
                return Name;
            }
        }

        private readonly List<TableItem> m_tableItems = new List<TableItem>();
        private readonly List<KeyValuePair<int, object>> m_filters = new List<KeyValuePair<int, object>>();
        private string m_nullValue = string.Empty;

        public FOGTableFieldControl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            IDFieldIndex = -1;
            ValueFieldIndex = -1;
        }

        public FOGTableFieldControl(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITable Table { get; set; }

        /// <summary>
        /// Index of the field whose value an entry stands for.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IDFieldIndex { get; set; }

        /// <summary>
        /// Index of the field whose value an entry shows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ValueFieldIndex { get; set; }

        /// <summary>
        /// Lists each shown value once, even when several rows hold it.
        /// </summary>
        [DefaultValue(false)]
        public bool UniqueValues { get; set; }

        /// <summary>
        /// Adds an entry at the top that stands for no value.
        /// </summary>
        [DefaultValue(false)]
        public bool CanNullValue { get; set; }

        /// <summary>
        /// Text of the entry that stands for no value.
        /// </summary>
        [DefaultValue("")]
        public string NullValue
        {
            get { return m_nullValue; }
            set { m_nullValue = value ?? string.Empty; }
        }

        /// <summary>
        /// The value the rows are filtered by (of the first filter); null without filter.
        /// </summary>
        [Browsable(false)]
        public object FilteringFieldValue
        {
            get { return m_filters.Count == 0 ? null : m_filters[0].Value; }
        }

        /// <summary>
        /// Lists only rows whose field at <paramref name="fieldIndex"/> holds <paramref name="value"/>.
        /// Takes effect on the next <see cref="FillValues"/>.
        /// </summary>
        public void AddSimpleFilter(int fieldIndex, object value)
        {
            m_filters.Add(new KeyValuePair<int, object>(fieldIndex, value));
        }

        /// <summary>
        /// The ids of the listed rows with the values they show.
        /// </summary>
        [Browsable(false)]
        public IDictionary<object, string> ValuesAndNames
        {
            get
            {
                var result = new Dictionary<object, string>();
                foreach (var item in m_tableItems.Where(i => i.Id != null))
                {
                    if (!result.ContainsKey(item.Id))
                    {
                        result.Add(item.Id, item.Name);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Id of the selected row as text; null when nothing (or the null entry) is selected. An id
        /// that is not listed selects nothing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedID
        {
            get
            {
                var item = SelectedItem as TableItem;
                return item == null || item.Id == null ? null : Convert.ToString(item.Id);
            }
            set
            {
                var item = value == null ? null : m_tableItems.FirstOrDefault(i => i.Id != null && Convert.ToString(i.Id) == value);
                if (item != null)
                {
                    SelectedItem = item;
                }
                else if (CanNullValue && Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
                else
                {
                    SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Reads the rows of the table (filtered) into the list, keeping the selected id where it
        /// is still listed.
        /// </summary>
        public void FillValues()
        {
            string selectedId = SelectedID;
            BeginUpdate();
            try
            {
                Items.Clear();
                m_tableItems.Clear();
                if (CanNullValue)
                {
                    var nullItem = new TableItem { Id = null, Name = NullValue };
                    m_tableItems.Add(nullItem);
                    Items.Add(nullItem);
                }
                if (Table != null && IDFieldIndex >= 0 && ValueFieldIndex >= 0)
                {
                    var shownNames = new HashSet<string>();
                    ICursor cursor = Table.Search(null, false);
                    try
                    {
                        IRow row;
                        while ((row = cursor.NextRow()) != null)
                        {
                            if (!m_filters.All(f => Equals(Convert.ToString(row.get_Value(f.Key)), Convert.ToString(f.Value))))
                            {
                                continue;
                            }
                            object id = row.get_Value(IDFieldIndex);
                            object value = row.get_Value(ValueFieldIndex);
                            if (id == null || id is DBNull)
                            {
                                continue;
                            }
                            string name = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
                            if (UniqueValues && !shownNames.Add(name))
                            {
                                continue;
                            }
                            var item = new TableItem { Id = id, Name = name };
                            m_tableItems.Add(item);
                            Items.Add(item);
                        }
                    }
                    finally
                    {
                        CommonUtils.ReleaseComObject(cursor);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            SelectedID = selectedId;
        }
    }
}
