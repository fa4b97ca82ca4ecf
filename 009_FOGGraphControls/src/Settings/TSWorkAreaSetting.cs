using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки рабочей области временного ряда.
    /// </summary>
    internal class TSWorkAreaSetting : FOGSettingContainer, ITSWorkAreaSetting
    {
        public TSWorkAreaSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new TSWorkAreaSetting(SettingName);
        }
    }
}
