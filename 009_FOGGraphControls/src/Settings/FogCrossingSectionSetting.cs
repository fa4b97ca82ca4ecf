/*
 * Groups a line setting and a symbol setting for a cross-section, named SectionLine and
 * SectionPoint. The parameterless constructor uses the name CrossingSection. The base constructor
 * adds both children and then sets the line's default colour to blue and its default width to 2.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки поперечного сечения: линия и точки.
    /// </summary>
    internal class FogCrossingSectionSetting : FOGSettingContainer, IFOGCrossingSectionSetting
    {
        private const string SECTION_LINE_SETTING_NAME = "SectionLine";
        private const string SECTION_POINT_SETTING_NAME = "SectionPoint";

        /// <summary>
        /// Gives the container a fixed name when none is supplied.
        /// </summary>
        public FogCrossingSectionSetting()
            : this("CrossingSection")
        {
        }

        public FogCrossingSectionSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGLineSetting SectionLine
        {
            get { return (IFOGLineSetting)GetSetting(SECTION_LINE_SETTING_NAME); }
        }

        public IFOGSymbolSetting SectionPoint
        {
            get { return (IFOGSymbolSetting)GetSetting(SECTION_POINT_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGLineSetting(SECTION_LINE_SETTING_NAME));
            // SectionPoint keeps the defaults from its own constructor, because
            // InitailizeOwnDefaults changes only the line.
            AddSetting(new FOGSymbolSetting(SECTION_POINT_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Only the defaults change here. The line's current values stay black and width 1 from
            // its own constructor until DiscardAllValuesToDefaults copies the defaults in.
            SectionLine.DefaultColor = Color.Blue;
            SectionLine.DefaultWidth = 2;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FogCrossingSectionSetting(SettingName);
        }
    }
}
