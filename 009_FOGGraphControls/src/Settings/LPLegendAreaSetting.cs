using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки легенды продольного профиля.
    /// </summary>
    internal class LPLegendAreaSetting : FOGSettingContainer, IProfileLegendAreaSetting
    {
        private const string IS_DRAW_TEXT_SETTING_NAME = "IsDrawText";
        private const string TEXT_SETTING_NAME = "Text";

        public LPLegendAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDrawText
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_TEXT_SETTING_NAME); }
        }

        public IFOGTextSetting Text
        {
            get { return (IFOGTextSetting)GetSetting(TEXT_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_TEXT_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsDrawText.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new LPLegendAreaSetting(SettingName);
        }
    }
}
