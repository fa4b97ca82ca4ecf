using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки области рисования поперечного сечения.
    /// </summary>
    internal class CSDrawAreaSetting : FOGSettingContainer, ICSDrawAreaSetting
    {
        public CSDrawAreaSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CSDrawAreaSetting(SettingName);
        }
    }
}
