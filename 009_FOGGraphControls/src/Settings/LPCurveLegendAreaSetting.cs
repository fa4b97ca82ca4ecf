/*
 * Holds three children for the curve legend of the longitudinal profile: a draw flag, an area and
 * a text setting. The base constructor adds them and then sets the flag's default to true. The
 * area and text children keep their own defaults.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки легенды кривых продольного профиля.
    /// </summary>
    internal class LPCurveLegendAreaSetting : FOGSettingContainer, IProfileCurveLegendAreaSetting
    {
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string AREA_SETTING_NAME = "Area";
        private const string TEXT_SETTING_NAME = "Text";

        public LPCurveLegendAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDraw
        {
            // Returns null if the IsDraw child has been removed.
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGAreaSetting Area
        {
            get { return (IFOGAreaSetting)GetSetting(AREA_SETTING_NAME); }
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
            // The order here is the order used for reset and for provider reads and writes.
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Only the flag's default is set; Area and Text keep the defaults from their own
            // constructors.
            IsDraw.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new LPCurveLegendAreaSetting(SettingName);
        }
    }
}
