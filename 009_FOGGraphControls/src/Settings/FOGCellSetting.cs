using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки ячейки таблицы.
    /// </summary>
    internal class FOGCellSetting : FOGSettingContainer, IFOGCellSetting
    {
        /// <summary>
        /// These are the keys shared by the getters and LoadContent.
        /// </summary>
        private const string COLOR_SETTING_NAME = "Color";
        private const string BORDER_SETTING_NAME = "Border";
        private const string IS_DRAW_HORIZONTAL_LINE_SETTING_NAME = "IsDrawHorizontalLine";
        private const string IS_DRAW_VERTICAL_LINE_SETTING_NAME = "IsDrawVerticalLine";
        private const string TEXT_SETTING_NAME = "Text";

        public FOGCellSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGColorSetting Color
        {
            get { return (IFOGColorSetting)GetSetting(COLOR_SETTING_NAME); }
        }

        public IFOGLineSetting Border
        {
            get { return (IFOGLineSetting)GetSetting(BORDER_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawHorizontalLine
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_HORIZONTAL_LINE_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawVerticalLine
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_VERTICAL_LINE_SETTING_NAME); }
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
            AddSetting(new FOGColorSetting(COLOR_SETTING_NAME));
            AddSetting(new FOGLineSetting(BORDER_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_HORIZONTAL_LINE_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_VERTICAL_LINE_SETTING_NAME));
            AddSetting(new FOGTextSetting(TEXT_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Inside this class, Color names the IFOGColorSetting property, so the colour type has
            // to be fully qualified here. This runs after LoadContent from the base constructor.
            Color.DefaultColor = System.Drawing.Color.White;
            // Only the defaults change here. A FOGColorSetting's Color stays black until
            // DiscardAllValuesToDefaults or a provider read, because setting DefaultColor does not
            // touch Color.
            IsDrawHorizontalLine.DefaultValue = true;
            IsDrawVerticalLine.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FOGCellSetting(SettingName);
        }
    }
}
