/*
 * Holds a GroundLevelType value and saves it through the provider as an int under TaskID and the
 * Value key.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки вида отображения уровня поверхности.
    /// </summary>
    internal class FOGGroundLevelTypeSetting : FOGValueSetting<GroundLevelType>, IFOGGroundLevelTypeSetting
    {
        public FOGGroundLevelTypeSetting(string settingName)
            : base(settingName)
        {
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            // The default is passed as an int, so the provider returns an int, which is cast back
            // to GroundLevelType.
            Value = (GroundLevelType)provider.GetValue(TaskID, VALUE_PROPERTY_NAME, (int)DefaultValue);
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            provider.SetValue(TaskID, VALUE_PROPERTY_NAME, (int)Value);
        }

        protected override IBaseSetting GetTemplate()
        {
            return new FOGGroundLevelTypeSetting(SettingName);
        }
    }
}
