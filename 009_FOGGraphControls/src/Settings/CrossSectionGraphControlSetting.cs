using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки графика поперечного сечения.
    /// </summary>
    internal class CrossSectionGraphControlSetting : FOGSettingContainer, ICSGraphControlSetting
    {
        private const string WORK_AREA_SETTING_NAME = "WorkArea";

        public CrossSectionGraphControlSetting(string settingName)
            : base(settingName)
        {
        }

        public ICrossSectionWorkAreaSetting WorkArea
        {
            get { return (ICrossSectionWorkAreaSetting)GetSetting(WORK_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new CrossSectionWorkAreaSetting(WORK_AREA_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CrossSectionGraphControlSetting(SettingName);
        }
    }
}
