/*
 * Dialog that edits one text setting through a font button, a color picker and a rotation angle.
 * Assigning Settings loads the values into the controls and into the m_font field, and ApplyValues
 * writes them back. Both stop early while Settings is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Диалог настроек текста: шрифт, цвет, угол поворота.
    /// </summary>
    public class TextSettingForm : BaseSettingForm
    {
        private IFOGTextSetting m_settings;
        private Font m_font;
        private readonly Button m_fontButton;
        private readonly ColorPicker m_color;
        private readonly NumericUpDown m_angle;

        public TextSettingForm()
        {
            // CreateFontButton receives a getter and a setter over m_font, the field that
            // ApplyValues later writes to the setting.
            m_fontButton = AddField("Font", CreateFontButton(() => m_font, font => m_font = font));
            m_color = AddField("Color", new ColorPicker());
            m_angle = AddField("Angle", new NumericUpDown { Minimum = -360, Maximum = 360 });
        }

        public IFOGTextSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                if (m_settings == null)
                    return;
                m_font = m_settings.Font.Font;
                // The caption is the font name and its size in points, for example "Arial, 10". A
                // null font leaves the caption empty.
                m_fontButton.Text = m_font == null ? string.Empty : m_font.Name + ", " + m_font.SizeInPoints;
                m_color.Value = m_settings.Color.Color;
                // NumericUpDown rejects values outside -360..360, so the stored angle is clamped
                // first; 450 shows as 360.
                m_angle.Value = (decimal)Math.Max(-360f, Math.Min(360f, m_settings.RotateAngle.Value));
            }
        }

        protected override void ApplyValues()
        {
            if (m_settings == null)
                return;
            m_settings.Font.Font = m_font;
            m_settings.Color.Color = m_color.Value;
            m_settings.RotateAngle.Value = (float)m_angle.Value;
        }
    }
}
