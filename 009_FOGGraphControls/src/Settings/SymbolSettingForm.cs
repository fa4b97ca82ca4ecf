/*
 * Dialog that shows one symbol setting in four controls and writes the control values back in
 * ApplyValues. Assigning Settings copies the symbol kind, the radius and the area's fill and
 * border colors into the controls. ApplyValues does the reverse and does nothing while Settings is
 * null.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Диалог настроек символа: символ, радиус, заливка и граница.
    /// </summary>
    public class SymbolSettingForm : BaseSettingForm
    {
        private IFOGSymbolSetting m_settings;
        private readonly ComboBox m_symbol;
        private readonly NumericUpDown m_radius;
        private readonly ColorPicker m_fill;
        private readonly ColorPicker m_border;

        public SymbolSettingForm()
        {
            // DropDownList limits the choice to the TypeSymbol values added below, one item per
            // enum value.
            m_symbol = AddField("Symbol", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (TypeSymbol symbol in Enum.GetValues(typeof(TypeSymbol)))
                m_symbol.Items.Add(symbol);
            m_radius = AddField("Radius", new NumericUpDown { Minimum = 1, Maximum = 50 });
            m_fill = AddField("Fill", new ColorPicker());
            m_border = AddField("Border", new ColorPicker());
        }

        public IFOGSymbolSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                if (m_settings == null)
                    return;
                m_symbol.SelectedItem = m_settings.Symbol;
                // NumericUpDown.Value throws when set outside Minimum..Maximum, so the stored
                // radius is clamped to 1..50 first. A radius of 80 shows as 50, and 0 shows as 1.
                m_radius.Value = Math.Max(m_radius.Minimum, Math.Min(m_radius.Maximum, m_settings.RadiusSymbol.Value));
                m_fill.Value = m_settings.Area.BackColor.Color;
                m_border.Value = m_settings.Area.Border.Color;
            }
        }

        protected override void ApplyValues()
        {
            if (m_settings == null)
                return;
            // With no item selected, Symbol keeps its current value.
            if (m_symbol.SelectedItem != null)
                m_settings.Symbol = (TypeSymbol)m_symbol.SelectedItem;
            m_settings.RadiusSymbol.Value = (int)m_radius.Value;
            m_settings.Area.BackColor.Color = m_fill.Value;
            m_settings.Area.Border.Color = m_border.Value;
        }
    }
}
