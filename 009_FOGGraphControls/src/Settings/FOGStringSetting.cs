/*
 * Holds one string and saves it through the provider under TaskID and the Value key.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки: Текст.
    /// </summary>
    internal class FOGStringSetting : FOGValueSetting<string>, IFOGStringSetting
    {
        public FOGStringSetting(string settingName)
            : base(settingName)
        {
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            // The fallback is DefaultValue, so a key that is absent from the provider resets the
            // text to its default.
            Value = provider.GetValue(TaskID, VALUE_PROPERTY_NAME, DefaultValue);
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            provider.SetValue(TaskID, VALUE_PROPERTY_NAME, Value);
        }

        protected override IBaseSetting GetTemplate()
        {
            return new FOGStringSetting(SettingName);
        }
    }
}
