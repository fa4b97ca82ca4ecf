// Stands in for the maker's library Evdania.Gui.Forms (class EvdaniaUserControl).
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Edit field for one member (DataMember) of a data object class (DataClass). SetDataObject
    /// shows the member's value; Apply writes the edited text back.
    /// </summary>
    public class EvdaniaUserControl : UserControl
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill };
        private object _dataObject;

        public EvdaniaUserControl()
        {
            Controls.Add(_text);
        }

        public string DataClass { get; set; }

        public string DataMember { get; set; }

        public string DisplayName { get; set; }

        public bool FillComboWithChild { get; set; }

        public bool GesamteBreite { get; set; }

        public int IndexDataControl { get; set; }

        public bool IstDateinameExport { get; set; }

        public bool IstDateinameImport { get; set; }

        public bool KeineEinheit { get; set; }

        public object RefCombo_EntityInListCondition { get; set; }

        public bool ReferenzAlsCombobox { get; set; }

        public bool Multiline
        {
            get { return _text.Multiline; }
            set { _text.Multiline = value; }
        }

        public ScrollBars ScrollbarsBeiTextfeld
        {
            get { return _text.ScrollBars; }
            set { _text.ScrollBars = value; }
        }

        public string Value
        {
            get { return _text.Text; }
        }

        public void SetDataObject(object dataObject)
        {
            _dataObject = dataObject;
            PropertyDescriptor p = Member();
            _text.Text = p == null ? string.Empty : System.Convert.ToString(p.GetValue(dataObject));
        }

        public void Apply()
        {
            PropertyDescriptor p = Member();
            if (p != null && !p.IsReadOnly && p.PropertyType == typeof(string))
            {
                p.SetValue(_dataObject, _text.Text);
            }
        }

        private PropertyDescriptor Member()
        {
            return _dataObject == null || string.IsNullOrEmpty(DataMember) ? null : TypeDescriptor.GetProperties(_dataObject)[DataMember];
        }
    }
}
