using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Drop-down list of ids, with an optional entry at the top that stands for no id.
    /// </summary>
    public class FogIdEnumerationComboBox : ComboBox
    {
        private IEnumerable<string> m_ids;
        private bool m_canNullValue;
        private string m_nullValue = string.Empty;

        public FogIdEnumerationComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// The ids listed, in the order given. Setting them keeps the selected id where it is
        /// still listed.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public IEnumerable<string> Ids
        {
            get { return m_ids; }
            set
            {
                m_ids = value == null ? null : value.ToList();
                FillItems();
            }
        }

        [DefaultValue(false)]
        public bool CanNullValue
        {
            get { return m_canNullValue; }
            set
            {
                m_canNullValue = value;
                FillItems();
            }
        }

        /// <summary>
        /// Text of the entry that stands for no id.
        /// </summary>
        [DefaultValue("")]
        public string NullValue
        {
            get { return m_nullValue; }
            set
            {
                m_nullValue = value ?? string.Empty;
                FillItems();
            }
        }

        [DefaultValue(null)]
        public string ToolTip { get; set; }

        /// <summary>
        /// The selected id; null when nothing or the null entry is selected.
        /// </summary>
        public object GetSelectedValue()
        {
            if (SelectedIndex < 0 || (m_canNullValue && SelectedIndex == 0))
            {
                return null;
            }
            return SelectedItem as string;
        }

        /// <summary>
        /// Selects the id; null (or an id not listed) selects the null entry when there is one,
        /// else nothing.
        /// </summary>
        public void SelectItemByValue(object value)
        {
            string id = value == null ? null : value.ToString();
            int index = id == null ? -1 : FindIdIndex(id);
            if (index < 0)
            {
                index = m_canNullValue && Items.Count > 0 ? 0 : -1;
            }
            SelectedIndex = index;
        }

        private int FindIdIndex(string id)
        {
            for (int i = m_canNullValue ? 1 : 0; i < Items.Count; i++)
            {
                if ((string)Items[i] == id)
                {
                    return i;
                }
            }
            return -1;
        }

        private void FillItems()
        {
            object selected = GetSelectedValue();
            BeginUpdate();
            try
            {
                Items.Clear();
                if (m_canNullValue)
                {
                    Items.Add(m_nullValue);
                }
                if (m_ids != null)
                {
                    foreach (var id in m_ids)
                    {
                        Items.Add(id);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            SelectItemByValue(selected);
        }
    }
}
