using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки цвета.
    /// </summary>
    internal class FOGColorSetting : BaseSetting, IFOGColorSetting
    {
        private const string COLOR_PROPERTY_NAME = "Color";

        public FOGColorSetting(string settingName)
            : base(settingName)
        {
            // Color starts equal to the default. A later DefaultColor change from a container
            // leaves Color black until it is discarded or read.
            DefaultColor = System.Drawing.Color.Black;
            Color = DefaultColor;
        }

        public Color Color { get; set; }

        public Color DefaultColor { get; set; }

        public override void DiscardAllValuesToDefaults()
        {
            Color = DefaultColor;
        }

        public override void Assign(BaseSetting source)
        {
            FOGColorSetting setting = source as FOGColorSetting;
            // A source of any other type leaves this setting unchanged, with no error.
            if (setting == null)
                return;
            Color = setting.Color;
            DefaultColor = setting.DefaultColor;
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            // The colour is stored as a 32-bit ARGB int, including alpha. For example, opaque
            // white is stored as -1.
            Color = System.Drawing.Color.FromArgb(provider.GetValue(TaskID, COLOR_PROPERTY_NAME, DefaultColor.ToArgb()));
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            provider.SetValue(TaskID, COLOR_PROPERTY_NAME, Color.ToArgb());
        }

        protected override IBaseSetting GetTemplate()
        {
            return new FOGColorSetting(SettingName);
        }
    }
}
