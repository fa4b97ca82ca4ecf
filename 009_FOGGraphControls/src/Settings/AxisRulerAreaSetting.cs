using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки линейки оси.
    /// </summary>
    internal class AxisRulerAreaSetting : FOGSettingContainer, IAxisRulerAreaSetting
    {
        private const string LINE_SETTING_NAME = "Line";
        private const string TEXT_SETTING_NAME = "Text";
        private const string LINE_AREA_BREADTH_SETTING_NAME = "LineAreaBreadth";
        private const string IS_DRAW_MAJOR_MARKS_SETTING_NAME = "IsDrawMajorMarks";
        private const string IS_DRAW_MINOR_MARKS_SETTING_NAME = "IsDrawMinorMarks";
        private const string IS_DRAW_UNITS_SETTING_NAME = "IsDrawUnits";
        private const string IS_DRAW_VALUES_SETTING_NAME = "IsDrawValues";

        public AxisRulerAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGLineSetting Line
        {
            get { return (IFOGLineSetting)GetSetting(LINE_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGTextSetting Text
        {
            get { return (IFOGTextSetting)GetSetting(TEXT_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGIntSetting LineAreaBreadth
        {
            get { return (IFOGIntSetting)GetSetting(LINE_AREA_BREADTH_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGBoolSetting IsDrawMajorMarks
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_MAJOR_MARKS_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGBoolSetting IsDrawMinorMarks
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_MINOR_MARKS_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGBoolSetting IsDrawUnits
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_UNITS_SETTING_NAME); }
            set { AddSetting(value); }
        }

        public IFOGBoolSetting IsDrawValues
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_VALUES_SETTING_NAME); }
            set { AddSetting(value); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGLineSetting(LINE_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
            AddSetting(new FOGIntSetting(LINE_AREA_BREADTH_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_MAJOR_MARKS_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_MINOR_MARKS_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_UNITS_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_VALUES_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            LineAreaBreadth.DefaultValue = 10;
            IsDrawMajorMarks.DefaultValue = true;
            IsDrawMinorMarks.DefaultValue = true;
            IsDrawUnits.DefaultValue = true;
            IsDrawValues.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new AxisRulerAreaSetting(SettingName);
        }
    }
}
