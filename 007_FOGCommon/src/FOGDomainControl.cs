using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    /// <summary>
    /// Drop-down list of the codes of a coded value domain: shows the names, reads and writes the
    /// values.
    /// </summary>
    public class FOGDomainControl : ComboBox
    {
        private sealed class DomainItem
        {
            public object Value;
            public string Name;

            public override string ToString()
            {
                return Name;
            }
        }

        private IDomain m_domain;
        private bool m_canNullValue;
        private readonly List<DomainItem> m_domainItems = new List<DomainItem>();

        public FOGDomainControl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public FOGDomainControl(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// The domain whose codes are listed; a domain that is no coded value domain lists none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDomain Domain
        {
            get { return m_domain; }
            set
            {
                m_domain = value;
                FillItems();
            }
        }

        /// <summary>
        /// Adds an empty entry at the top that stands for no value.
        /// </summary>
        [DefaultValue(false)]
        public bool CanNullValue
        {
            get { return m_canNullValue; }
            set
            {
                if (m_canNullValue != value)
                {
                    m_canNullValue = value;
                    FillItems();
                }
            }
        }

        /// <summary>
        /// When set, only codes with these names are listed.
        /// </summary>
        [DefaultValue(null)]
        public string[] DomainNamesFilter { get; set; }

        /// <summary>
        /// When set, only codes with these values are listed.
        /// </summary>
        [DefaultValue(null)]
        public object[] DomainValuesFilter { get; set; }

        /// <summary>
        /// Number of names the opened list shows at once.
        /// </summary>
        [DefaultValue(8)]
        public int MaxViewNames
        {
            get { return MaxDropDownItems; }
            set { MaxDropDownItems = value; }
        }

        /// <summary>
        /// The values of the listed codes with their names.
        /// </summary>
        [Browsable(false)]
        public IDictionary<object, string> ValuesAndNames
        {
            get
            {
                var result = new Dictionary<object, string>();
                foreach (var item in m_domainItems)
                {
                    if (!result.ContainsKey(item.Value))
                    {
                        result.Add(item.Value, item.Name);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Index of the selected code among the listed codes (the empty entry not counted); -1 for
        /// none.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(-1)]
        public int SelectedDomainIndex
        {
            get
            {
                var item = SelectedItem as DomainItem;
                return item == null ? -1 : m_domainItems.IndexOf(item);
            }
            set
            {
                if (value < 0 || value >= m_domainItems.Count)
                {
                    SelectNothing();
                }
                else
                {
                    SelectedItem = m_domainItems[value];
                }
            }
        }

        /// <summary>
        /// Value of the selected code; null when nothing (or the empty entry) is selected. A value
        /// that is no listed code selects nothing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedDomainValue
        {
            get
            {
                var item = SelectedItem as DomainItem;
                return item == null ? null : item.Value;
            }
            set
            {
                var item = value == null || value is DBNull
                    ? null
                    : m_domainItems.FirstOrDefault(i => AreEqual(i.Value, value));
                if (item == null)
                {
                    SelectNothing();
                }
                else
                {
                    SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Name of the selected code; null when nothing is selected.
        /// </summary>
        [DefaultValue(null)]
        public string SelectedDomainName
        {
            get
            {
                var item = SelectedItem as DomainItem;
                return item == null ? null : item.Name;
            }
            set
            {
                var item = value == null ? null : m_domainItems.FirstOrDefault(i => i.Name == value);
                if (item == null)
                {
                    SelectNothing();
                }
                else
                {
                    SelectedItem = item;
                }
            }
        }

        private void SelectNothing()
        {
            if (m_canNullValue && Items.Count > 0)
            {
                SelectedIndex = 0;
            }
            else
            {
                SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Domain codes are compared by value, so a short code matches an int of the same number.
        /// </summary>
        private static bool AreEqual(object codeValue, object value)
        {
            if (Equals(codeValue, value))
            {
                return true;
            }
            if (codeValue is IConvertible && value is IConvertible && !(codeValue is string) && !(value is string))
            {
                try
                {
                    return Convert.ToDouble(codeValue) == Convert.ToDouble(value);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (InvalidCastException)
                {
                    return false;
                }
            }
            return string.Equals(Convert.ToString(codeValue), Convert.ToString(value));
        }

        private void FillItems()
        {
            object selected = SelectedDomainValue;
            BeginUpdate();
            try
            {
                Items.Clear();
                m_domainItems.Clear();
                if (m_canNullValue)
                {
                    Items.Add(string.Empty);
                }
                var codedValueDomain = m_domain as ICodedValueDomain;
                if (codedValueDomain != null)
                {
                    for (int i = 0; i < codedValueDomain.CodeCount; i++)
                    {
                        var item = new DomainItem
                        {
                            Value = codedValueDomain.get_Value(i),
                            Name = codedValueDomain.get_Name(i)
                        };
                        if (DomainNamesFilter != null && !DomainNamesFilter.Contains(item.Name))
                        {
                            continue;
                        }
                        if (DomainValuesFilter != null && !DomainValuesFilter.Any(v => AreEqual(item.Value, v)))
                        {
                            continue;
                        }
                        m_domainItems.Add(item);
                        Items.Add(item);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            SelectedDomainValue = selected;
        }
    }
}
