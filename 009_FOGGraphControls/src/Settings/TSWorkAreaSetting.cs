/*
 * Collects the settings of a time-series work area in six children added in LoadContent: two axes,
 * background, draw area, line legend and a construct setting. Each property casts the child
 * registered under its name constant back to the interface it exposes. The constant is the only
 * link between a child's registration and its property.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки рабочей области временного ряда.
    /// </summary>
    internal class TSWorkAreaSetting : FOGSettingContainer, ITSWorkAreaSetting
    {
        /// <summary>
        /// AxisX and AxisY are both AxisAreaSetting, and only these two name constants tell them
        /// apart.
        /// </summary>
        private const string AXIS_X_SETTING_NAME = "AxisX";
        private const string AXIS_Y_SETTING_NAME = "AxisY";
        private const string BACKGROUND_AREA_SETTING_NAME = "BackgroundArea";
        private const string DRAW_AREA_SETTING_NAME = "DrawArea";
        private const string LINE_LEGEND_AREA_SETTING_NAME = "LineLegendArea";
        private const string CONSTRUCT_SETTING_NAME = "Construct";

        public TSWorkAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IAxisAreaSetting AxisX
        {
            get { return (IAxisAreaSetting)GetSetting(AXIS_X_SETTING_NAME); }
        }

        public IAxisAreaSetting AxisY
        {
            get { return (IAxisAreaSetting)GetSetting(AXIS_Y_SETTING_NAME); }
        }

        public IBackgroundAreaSetting BackgroundArea
        {
            get { return (IBackgroundAreaSetting)GetSetting(BACKGROUND_AREA_SETTING_NAME); }
        }

        public ITSDrawAreaSetting DrawArea
        {
            get { return (ITSDrawAreaSetting)GetSetting(DRAW_AREA_SETTING_NAME); }
        }

        public ITSLineLegendAreaSetting LineLegendArea
        {
            get { return (ITSLineLegendAreaSetting)GetSetting(LINE_LEGEND_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Construct is exposed as IFOGCrossingSectionSetting, while LoadContent creates a
        /// FogCrossingSectionSetting for it. The cast holds only while that class implements the
        /// interface.
        /// </summary>
        public IFOGCrossingSectionSetting Construct
        {
            get { return (IFOGCrossingSectionSetting)GetSetting(CONSTRUCT_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new AxisAreaSetting(AXIS_X_SETTING_NAME));
            AddSetting(new AxisAreaSetting(AXIS_Y_SETTING_NAME));
            AddSetting(new BackgroundAreaSetting(BACKGROUND_AREA_SETTING_NAME));
            AddSetting(new TSDrawAreaSetting(DRAW_AREA_SETTING_NAME));
            AddSetting(new TSLineLegendAreaSetting(LINE_LEGEND_AREA_SETTING_NAME));
            AddSetting(new FogCrossingSectionSetting(CONSTRUCT_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // Returns a new TSWorkAreaSetting that shares only SettingName with this one.
            return new TSWorkAreaSetting(SettingName);
        }
    }
}
