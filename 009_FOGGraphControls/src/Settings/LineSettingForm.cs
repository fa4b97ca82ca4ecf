/*
 * A dialog that edits an IFOGLineSetting. Assigning Settings copies its colour, width and dash
 * style into three fields, and ApplyValues writes the edited values back into the same object. A
 * null Settings leaves the fields unchanged and makes ApplyValues do nothing.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Диалог настроек линии: цвет, толщина, стиль штриха.
    /// </summary>
    public class LineSettingForm : BaseSettingForm
    {
        private IFOGLineSetting m_settings;
        private readonly ColorPicker m_color;
        private readonly NumericUpDown m_width;
        private readonly ComboBox m_dashStyle;

        public LineSettingForm()
        {
            m_color = AddField("Color", new ColorPicker());
            // Width is limited to 0 through 20 in the editor.
            m_width = AddField("Width", new NumericUpDown { Minimum = 0, Maximum = 20 });
            m_dashStyle = AddField("Style", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
            {
                // Every DashStyle except Custom is offered.
                if (style != DashStyle.Custom)
                    m_dashStyle.Items.Add(style);
            }
        }

        public IFOGLineSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                if (m_settings == null)
                    return;
                m_color.Value = m_settings.Color;
                // The width is clamped into the editor's range, so a width of 25 shows as 20 and
                // is saved as 20 on apply.
                m_width.Value = Math.Max(m_width.Minimum, Math.Min(m_width.Maximum, m_settings.Width));
                m_dashStyle.SelectedItem = m_settings.DashStyle;
            }
        }

        protected override void ApplyValues()
        {
            if (m_settings == null)
                return;
            m_settings.Color = m_color.Value;
            m_settings.Width = (int)m_width.Value;
            // With no item selected, the setting keeps its current dash style.
            if (m_dashStyle.SelectedItem != null)
                m_settings.DashStyle = (DashStyle)m_dashStyle.SelectedItem;
        }
    }
}
