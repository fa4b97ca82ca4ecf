using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки легенды кривых.
    /// </summary>
    internal class CurveLegendSetting : FOGSettingContainer, ICurveLegendSetting
    {
        private const string CURVE_SET_SETTING_NAME = "CurveSet";

        public CurveLegendSetting(string settingName)
            : base(settingName)
        {
        }

        public ICurveSetSetting CurveSet
        {
            get { return (ICurveSetSetting)GetSetting(CURVE_SET_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new CurveSetSetting(CURVE_SET_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CurveLegendSetting(SettingName);
        }
    }
}
