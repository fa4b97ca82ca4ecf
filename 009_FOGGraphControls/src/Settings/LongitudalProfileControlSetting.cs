using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки элемента продольного профиля.
    /// </summary>
    internal class LongitudalProfileControlSetting : FOGSettingContainer, ILongitudalProfileControlSetting
    {
        private const string WORK_AREA_SETTING_NAME = "WorkArea";

        public LongitudalProfileControlSetting(string settingName)
            : base(settingName)
        {
        }

        public IProfileWorkAreaSetting WorkArea
        {
            get { return (IProfileWorkAreaSetting)GetSetting(WORK_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new ProfileWorkAreaSetting(WORK_AREA_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new LongitudalProfileControlSetting(SettingName);
        }
    }
}
