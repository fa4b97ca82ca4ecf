using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки рабочей области поперечного сечения.
    /// </summary>
    internal class CrossSectionWorkAreaSetting : FOGSettingContainer, ICrossSectionWorkAreaSetting
    {
        /// <summary>
        /// These names are the lookup keys for the getters and the names given to the sub-settings
        /// in LoadContent. If a getter and LoadContent use different constants, the getter finds
        /// nothing and returns null.
        /// </summary>
        private const string AXIS_X_SETTING_NAME = "AxisX";
        private const string AXIS_Y_SETTING_NAME = "AxisY";
        private const string BACKGROUND_AREA_SETTING_NAME = "BackgroundArea";
        private const string DRAW_AREA_SETTING_NAME = "DrawArea";
        private const string CONSTRUCT_SETTING_NAME = "Construct";

        public CrossSectionWorkAreaSetting(string settingName)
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

        public ICSDrawAreaSetting DrawArea
        {
            get { return (ICSDrawAreaSetting)GetSetting(DRAW_AREA_SETTING_NAME); }
        }

        public IFOGCrossingSectionSetting Construct
        {
            get { return (IFOGCrossingSectionSetting)GetSetting(CONSTRUCT_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            // This runs from the base constructor, before this class's constructor body. The order
            // of these calls sets the order of Settings and of reading from and writing to the
            // provider.
            AddSetting(new AxisAreaSetting(AXIS_X_SETTING_NAME));
            AddSetting(new AxisAreaSetting(AXIS_Y_SETTING_NAME));
            AddSetting(new BackgroundAreaSetting(BACKGROUND_AREA_SETTING_NAME));
            AddSetting(new CSDrawAreaSetting(DRAW_AREA_SETTING_NAME));
            AddSetting(new FogCrossingSectionSetting(CONSTRUCT_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // The new container builds its own sub-settings in LoadContent and does not carry over
            // this instance's values.
            return new CrossSectionWorkAreaSetting(SettingName);
        }
    }
}
