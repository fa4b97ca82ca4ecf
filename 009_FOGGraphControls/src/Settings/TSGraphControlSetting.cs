using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки графика временного ряда.
    /// </summary>
    internal class TSGraphControlSetting : FOGSettingContainer, ITSGraphControlSetting
    {
        private const string WORK_AREA_SETTING_NAME = "WorkArea";

        public TSGraphControlSetting(string settingName)
            : base(settingName)
        {
        }

        public ITSWorkAreaSetting WorkArea
        {
            get { return (ITSWorkAreaSetting)GetSetting(WORK_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new TSWorkAreaSetting(WORK_AREA_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new TSGraphControlSetting(SettingName);
        }
    }
}
