using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки линейного элемента профиля: обычная, выделенная и измененная линии.
    /// </summary>
    internal class ChangableLinearElementSetting : FOGSettingContainer, IChangableLinearElementSetting
    {
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string LINE_SETTING_NAME = "Line";
        private const string SELECTED_LINE_SETTING_NAME = "SelectedLine";
        private const string CHANGED_LINE_SETTING_NAME = "ChangedLine";
        private const string LEGEND_LINE_SETTING_NAME = "LegendLine";
        private const string SELECTED_LEGEND_LINE_SETTING_NAME = "SelectedLegendLine";

        public ChangableLinearElementSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDraw
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGLineSetting Line
        {
            get { return (IFOGLineSetting)GetSetting(LINE_SETTING_NAME); }
        }

        public IFOGLineSetting SelectedLine
        {
            get { return (IFOGLineSetting)GetSetting(SELECTED_LINE_SETTING_NAME); }
        }

        public IFOGLineSetting ChangedLine
        {
            get { return (IFOGLineSetting)GetSetting(CHANGED_LINE_SETTING_NAME); }
        }

        public IFOGLineSetting LegendLine
        {
            get { return (IFOGLineSetting)GetSetting(LEGEND_LINE_SETTING_NAME); }
        }

        public IFOGLineSetting SelectedLegendLine
        {
            get { return (IFOGLineSetting)GetSetting(SELECTED_LEGEND_LINE_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGLineSetting(LINE_SETTING_NAME));
            AddSetting(new FOGLineSetting(SELECTED_LINE_SETTING_NAME));
            AddSetting(new FOGLineSetting(CHANGED_LINE_SETTING_NAME));
            AddSetting(new FOGLineSetting(LEGEND_LINE_SETTING_NAME));
            AddSetting(new FOGLineSetting(SELECTED_LEGEND_LINE_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsDraw.DefaultValue = true;
            SelectedLine.DefaultColor = Color.Cyan;
            SelectedLine.DefaultWidth = 2;
            ChangedLine.DefaultColor = Color.Red;
            SelectedLegendLine.DefaultColor = Color.Cyan;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new ChangableLinearElementSetting(SettingName);
        }
    }
}
