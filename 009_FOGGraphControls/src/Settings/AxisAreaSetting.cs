using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки оси.
    /// </summary>
    internal class AxisAreaSetting : FOGSettingContainer, IAxisAreaSetting
    {
        private const string IS_VISIBLE_SETTING_NAME = "IsVisible";
        private const string AXIS_RULER_SETTING_NAME = "AxisRuler";
        private const string TEXT_SETTING_NAME = "Text";

        public AxisAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsVisible
        {
            get { return (IFOGBoolSetting)GetSetting(IS_VISIBLE_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IAxisRulerAreaSetting AxisRuler
        {
            get { return (IAxisRulerAreaSetting)GetSetting(AXIS_RULER_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGTextSetting Text
        {
            get { return (IFOGTextSetting)GetSetting(TEXT_SETTING_NAME); }
            set { AddSetting(value); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_VISIBLE_SETTING_NAME));
            AddSetting(new AxisRulerAreaSetting(AXIS_RULER_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsVisible.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new AxisAreaSetting(SettingName);
        }
    }
}
