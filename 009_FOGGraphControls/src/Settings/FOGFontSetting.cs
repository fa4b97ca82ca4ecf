/*
 * Keeps a current Font alongside a default held as separate name, size and style fields. Each read
 * of DefaultFont builds a new Font from those fields. The constructor, DiscardAllValuesToDefaults
 * and provider reads fall back to that default. Assign copies the default fields and a clone of
 * the source font. Provider reads and writes use TaskID with one key per font part.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки шрифта. Шрифт по умолчанию задается целиком или именем и размером.
    /// </summary>
    internal class FOGFontSetting : BaseSetting, IFOGFontSetting
    {
        private const string NAME_PROPERTY_NAME = "Name";
        private const string SIZE_PROPERTY_NAME = "Size";
        private const string STYLE_PROPERTY_NAME = "Style";

        /// <summary>
        /// The default is stored as three parts rather than a Font, so DefaultName and DefaultSize
        /// can each change one part.
        /// </summary>
        private string m_defaultName = "Tahoma";
        private float m_defaultSize = 8;
        private FontStyle m_defaultStyle = FontStyle.Regular;

        public FOGFontSetting(string settingName)
            : base(settingName)
        {
            Font = DefaultFont;
        }

        public Font Font { get; set; }

        public Font DefaultFont
        {
            // Every get builds a new Font, so two reads return different instances with equal
            // parts.
            get { return new Font(m_defaultName, m_defaultSize, m_defaultStyle); }
            set
            {
                // A null assignment is ignored and the previous default parts stay.
                if (value == null)
                    return;
                m_defaultName = value.Name;
                m_defaultSize = value.Size;
                m_defaultStyle = value.Style;
            }
        }

        public string DefaultName
        {
            get { return m_defaultName; }
            set { m_defaultName = value; }
        }

        public float DefaultSize
        {
            get { return m_defaultSize; }
            set { m_defaultSize = value; }
        }

        public override void DiscardAllValuesToDefaults()
        {
            Font = DefaultFont;
        }

        public override void Assign(BaseSetting source)
        {
            FOGFontSetting setting = source as FOGFontSetting;
            if (setting == null)
                return;
            m_defaultName = setting.m_defaultName;
            m_defaultSize = setting.m_defaultSize;
            m_defaultStyle = setting.m_defaultStyle;
            // The clone gives this setting its own Font object rather than the source's; a null
            // source font stays null.
            Font = setting.Font == null ? null : (Font)setting.Font.Clone();
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            // With no current font the default supplies the fallbacks. For example, Font null and
            // a provider holding only Size 10 gives Tahoma, 10, Regular.
            Font current = Font ?? DefaultFont;
            string name = provider.GetValue(TaskID, NAME_PROPERTY_NAME, current.Name);
            float size = provider.GetValue(TaskID, SIZE_PROPERTY_NAME, current.Size);
            // The style is stored as an int and cast back to FontStyle on the next line.
            int style = provider.GetValue(TaskID, STYLE_PROPERTY_NAME, (int)current.Style);
            Font = new Font(name, size, (FontStyle)style);
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            // With no font nothing is written, so the provider keeps whatever it held before.
            if (Font == null)
                return;
            provider.SetValue(TaskID, NAME_PROPERTY_NAME, Font.Name);
            provider.SetValue(TaskID, SIZE_PROPERTY_NAME, Font.Size);
            provider.SetValue(TaskID, STYLE_PROPERTY_NAME, (int)Font.Style);
        }

        protected override IBaseSetting GetTemplate()
        {
            return new FOGFontSetting(SettingName);
        }
    }
}
