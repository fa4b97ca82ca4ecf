using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Drop-down list of ids, with an optional entry at the top that stands for no id (its value
    /// is null).
    /// </summary>
    public class FogIdEnumerationComboBox : FOGKeyValueCombobox
    {
        private IEnumerable<string> m_ids;
        private bool m_canNullValue;
        private string m_nullValue = string.Empty;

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

        private void FillItems()
        {
            object selected = GetSelectedValue();
            BeginUpdate();
            try
            {
                Items.Clear();
                if (m_canNullValue)
                {
                    AddNamedItem(m_nullValue, null);
                }
                if (m_ids != null)
                {
                    foreach (var id in m_ids)
                    {
                        AddNamedItem(id, id);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            if (!SelectItemByValue(selected) && m_canNullValue)
            {
                SelectItemByValue(null);
            }
        }
    }
}
