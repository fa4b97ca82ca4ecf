using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Text box whose content is read and written as a value; an empty box stands for null.
    /// </summary>
    public class FOGTextControl : TextBox
    {
        public FOGTextControl()
        {
        }

        public FOGTextControl(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// The text as a value: null (or DBNull) clears the box, an empty box gives null.
        /// </summary>
        [Bindable(true)]
        [DefaultValue(null)]
        public object Value
        {
            get { return string.IsNullOrEmpty(Text) ? null : Text; }
            set { Text = (value == null || value is DBNull) ? string.Empty : Convert.ToString(value); }
        }

        /// <summary>
        /// The user may change the text only while the control is editable.
        /// </summary>
        [DefaultValue(true)]
        public bool Editable
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }
    }
}
