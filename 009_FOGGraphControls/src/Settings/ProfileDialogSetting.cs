using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки окна продольного профиля.
    /// </summary>
    internal class ProfileDialogSetting : FOGSettingContainer, ILongitudalProfileDialogSetting
    {
        private const string CONTROL_SETTINGS_SETTING_NAME = "ControlSettings";

        public ProfileDialogSetting(string settingName)
            : base(settingName)
        {
        }

        public ILongitudalProfileControlSetting ControlSettings
        {
            get { return (ILongitudalProfileControlSetting)GetSetting(CONTROL_SETTINGS_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new LongitudalProfileControlSetting(CONTROL_SETTINGS_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new ProfileDialogSetting(SettingName);
        }
    }
}
