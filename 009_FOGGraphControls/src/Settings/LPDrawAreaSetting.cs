using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки области рисования продольного профиля.
    /// </summary>
    internal class LPDrawAreaSetting : FOGSettingContainer, IProfileDrawAreaSetting
    {
        public LPDrawAreaSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new LPDrawAreaSetting(SettingName);
        }
    }
}
