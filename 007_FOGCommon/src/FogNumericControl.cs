using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common.Controls;

namespace FOG.Common
{
    /// <summary>
    /// Text box for one number of a chosen type, kept within Min and Max. An empty box stands for
    /// no value (null).
    /// </summary>
    public class FogNumericControl : TextBox
    {
        /// <summary>
        /// Number types the control can hold.
        /// </summary>
        public enum NumericType
        {
            Double,
            Short,
            Integer,
            Int = Integer,
            Long
        }

        private FogNumericControlFormat m_format = FogNumericControlFormat.Create(NumericType.Double);
        private object m_value;
        private bool m_settingText;

        public FogNumericControl()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public FogNumericControl(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// Number type of the value. Changing it resets the range to the whole type and keeps the
        /// value where it still fits.
        /// </summary>
        [DefaultValue(NumericType.Double)]
        public NumericType DataType
        {
            get { return m_format.Type; }
            set
            {
                if (m_format.Type == value)
                {
                    return;
                }
                var format = FogNumericControlFormat.Create(value);
                format.Precision = m_format.Precision;
                m_format = format;
                object oldValue = m_value;
                m_value = null;
                if (oldValue != null)
                {
                    try
                    {
                        Value = oldValue;
                    }
                    catch (OverflowException)
                    {
                        Value = null;
                    }
                }
                else
                {
                    ShowValue();
                }
            }
        }

        /// <summary>
        /// Smallest allowed value; null resets it to the smallest value of the type.
        /// </summary>
        public object Min
        {
            get { return m_format.Min; }
            set { m_format.Min = value; }
        }

        /// <summary>
        /// Largest allowed value; null resets it to the largest value of the type.
        /// </summary>
        public object Max
        {
            get { return m_format.Max; }
            set { m_format.Max = value; }
        }

        /// <summary>
        /// Decimals shown for fractional values; -1 shows the value as it is.
        /// </summary>
        [DefaultValue(-1)]
        public int Precision
        {
            get { return m_format.Precision; }
            set
            {
                m_format.Precision = value;
                ShowValue();
            }
        }

        /// <summary>
        /// The user may change the value only while the control is editable.
        /// </summary>
        [DefaultValue(true)]
        public bool Editable
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }

        /// <summary>
        /// The number held (boxed in the type of DataType), or null. A value outside Min..Max is
        /// moved to the nearest bound.
        /// </summary>
        [Bindable(true)]
        [DefaultValue(null)]
        public object Value
        {
            get { return m_value; }
            set
            {
                object converted = m_format.ConvertValue(value);
                m_value = m_format.Clamp(converted);
                ShowValue();
            }
        }

        public bool IsNull
        {
            get { return m_value == null; }
        }

        /// <summary>
        /// The value as a double; no value gives 0.
        /// </summary>
        public double DoubleValue
        {
            get { return m_value == null ? 0d : Convert.ToDouble(m_value); }
        }

        /// <summary>
        /// The value as an int; no value gives 0.
        /// </summary>
        public int IntValue
        {
            get { return m_value == null ? 0 : Convert.ToInt32(m_value); }
        }

        private void ShowValue()
        {
            m_settingText = true;
            try
            {
                Text = m_format.ToText(m_value);
            }
            finally
            {
                m_settingText = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!m_settingText)
            {
                // A typed number becomes the value at once when it is valid and in range; other
                // text is kept until the control is left.
                object parsed = m_format.Parse(Text);
                if (parsed == null && string.IsNullOrWhiteSpace(Text))
                {
                    m_value = null;
                }
                else if (parsed != null && m_format.IsInRange(parsed))
                {
                    m_value = parsed;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // On leaving, text that is no number falls back to the last valid value, and a
            // number outside the range is moved to the nearest bound.
            object parsed = m_format.Parse(Text);
            if (parsed != null)
            {
                m_value = m_format.Clamp(parsed);
            }
            else if (string.IsNullOrWhiteSpace(Text))
            {
                m_value = null;
            }
            ShowValue();
            base.OnValidating(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Letters are refused; digits, signs, separators and control keys pass.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && "+-.,eE".IndexOf(e.KeyChar) < 0)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
