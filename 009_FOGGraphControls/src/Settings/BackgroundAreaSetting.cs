using System.Drawing;
using System.Drawing.Drawing2D;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки фона с линиями сетки.
    /// </summary>
    internal class BackgroundAreaSetting : FOGSettingContainer, IBackgroundAreaSetting
    {
        private const string IS_DRAW_AREA_SETTING_NAME = "IsDrawArea";
        private const string AREA_SETTING_NAME = "Area";
        private const string IS_VISIBLE_LINE_X_SETTING_NAME = "IsVisibleLineX";
        private const string IS_DRAW_SIGNED_MARK_LINE_X_SETTING_NAME = "IsDrawSignedMarkLineX";
        private const string SIGNED_MARK_LINE_X_SETTING_NAME = "SignedMarkLineX";
        private const string IS_DRAW_MARK_LINE_X_SETTING_NAME = "IsDrawMarkLineX";
        private const string MARK_LINE_X_SETTING_NAME = "MarkLineX";
        private const string IS_VISIBLE_LINE_Y_SETTING_NAME = "IsVisibleLineY";
        private const string IS_DRAW_SIGNED_MARK_LINE_Y_SETTING_NAME = "IsDrawSignedMarkLineY";
        private const string SIGNED_MARK_LINE_Y_SETTING_NAME = "SignedMarkLineY";
        private const string IS_DRAW_MARK_LINE_Y_SETTING_NAME = "IsDrawMarkLineY";
        private const string MARK_LINE_Y_SETTING_NAME = "MarkLineY";

        public BackgroundAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDrawArea
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_AREA_SETTING_NAME); }
        }

        public IFOGAreaSetting Area
        {
            get { return (IFOGAreaSetting)GetSetting(AREA_SETTING_NAME); }
        }

        public IFOGBoolSetting IsVisibleLineX
        {
            get { return (IFOGBoolSetting)GetSetting(IS_VISIBLE_LINE_X_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawSignedMarkLineX
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SIGNED_MARK_LINE_X_SETTING_NAME); }
        }

        public IFOGLineSetting SignedMarkLineX
        {
            get { return (IFOGLineSetting)GetSetting(SIGNED_MARK_LINE_X_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawMarkLineX
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_MARK_LINE_X_SETTING_NAME); }
        }

        public IFOGLineSetting MarkLineX
        {
            get { return (IFOGLineSetting)GetSetting(MARK_LINE_X_SETTING_NAME); }
        }

        public IFOGBoolSetting IsVisibleLineY
        {
            get { return (IFOGBoolSetting)GetSetting(IS_VISIBLE_LINE_Y_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawSignedMarkLineY
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SIGNED_MARK_LINE_Y_SETTING_NAME); }
        }

        public IFOGLineSetting SignedMarkLineY
        {
            get { return (IFOGLineSetting)GetSetting(SIGNED_MARK_LINE_Y_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawMarkLineY
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_MARK_LINE_Y_SETTING_NAME); }
        }

        public IFOGLineSetting MarkLineY
        {
            get { return (IFOGLineSetting)GetSetting(MARK_LINE_Y_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_AREA_SETTING_NAME));
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_VISIBLE_LINE_X_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_SIGNED_MARK_LINE_X_SETTING_NAME));
            AddSetting(new FOGLineSetting(SIGNED_MARK_LINE_X_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_MARK_LINE_X_SETTING_NAME));
            AddSetting(new FOGLineSetting(MARK_LINE_X_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_VISIBLE_LINE_Y_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_SIGNED_MARK_LINE_Y_SETTING_NAME));
            AddSetting(new FOGLineSetting(SIGNED_MARK_LINE_Y_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_MARK_LINE_Y_SETTING_NAME));
            AddSetting(new FOGLineSetting(MARK_LINE_Y_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsDrawArea.DefaultValue = true;
            IsVisibleLineX.DefaultValue = true;
            IsDrawSignedMarkLineX.DefaultValue = true;
            SignedMarkLineX.DefaultColor = Color.Gray;
            MarkLineX.DefaultColor = Color.LightGray;
            MarkLineX.DefaultDashStyle = DashStyle.Dot;
            IsVisibleLineY.DefaultValue = true;
            IsDrawSignedMarkLineY.DefaultValue = true;
            SignedMarkLineY.DefaultColor = Color.Gray;
            MarkLineY.DefaultColor = Color.LightGray;
            MarkLineY.DefaultDashStyle = DashStyle.Dot;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new BackgroundAreaSetting(SettingName);
        }
    }
}
