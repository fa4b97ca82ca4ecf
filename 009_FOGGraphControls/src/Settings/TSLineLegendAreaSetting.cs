/*
 * Settings for the legend of time-series lines, made of an area child and a text child that
 * LoadContent adds under "Area" and "Text". The Area and Text properties cast whatever is
 * registered under those names back to their interfaces.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки легенды линий временного ряда.
    /// </summary>
    internal class TSLineLegendAreaSetting : FOGSettingContainer, ITSLineLegendAreaSetting
    {
        /// <summary>
        /// These names pair each property with the child LoadContent adds under it, so changing
        /// only one side breaks the lookup.
        /// </summary>
        private const string AREA_SETTING_NAME = "Area";
        private const string TEXT_SETTING_NAME = "Text";

        public TSLineLegendAreaSetting(string settingName)
            : base(settingName)
        {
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
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new TSLineLegendAreaSetting(SettingName);
        }
    }
}
