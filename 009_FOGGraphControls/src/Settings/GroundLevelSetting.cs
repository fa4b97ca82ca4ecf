/*
 * Holds five children for the ground level: a draw flag, a GroundLevelType choice, a line, a plain
 * area and a gradient area. The base constructor adds them in that order and then sets their
 * defaults. Judging by the children it holds, Type selects among the line, area and gradient-area
 * looks. The gradient area sets its own colour defaults.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки уровня поверхности.
    /// </summary>
    internal class GroundLevelSetting : FOGSettingContainer, IGroundLevelSetting
    {
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string TYPE_SETTING_NAME = "Type";
        private const string LINE_SETTING_NAME = "Line";
        private const string AREA_SETTING_NAME = "Area";
        private const string GRADIENT_AREA_SETTING_NAME = "GradientArea";

        public GroundLevelSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Returns null if the IsDraw child has been removed.
        /// </summary>
        public IFOGBoolSetting IsDraw
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGGroundLevelTypeSetting Type
        {
            get { return (IFOGGroundLevelTypeSetting)GetSetting(TYPE_SETTING_NAME); }
        }

        public IFOGLineSetting Line
        {
            get { return (IFOGLineSetting)GetSetting(LINE_SETTING_NAME); }
        }

        public IFOGAreaSetting Area
        {
            get { return (IFOGAreaSetting)GetSetting(AREA_SETTING_NAME); }
        }

        public IFOGGradientAreaSetting GradientArea
        {
            get { return (IFOGGradientAreaSetting)GetSetting(GRADIENT_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            // This order is the order used for reset, provider reads and writes, and Assign.
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGGroundLevelTypeSetting(TYPE_SETTING_NAME));
            AddSetting(new FOGLineSetting(LINE_SETTING_NAME));
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
            AddSetting(new FOGGradientAreaSetting(GRADIENT_AREA_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsDraw.DefaultValue = true;
            // Only the defaults are set here. The current values of these children take them
            // through DiscardAllValuesToDefaults.
            Type.DefaultValue = GroundLevelType.Line;
            // The line's current colour stays black from its own constructor until a reset copies
            // this default in.
            Line.DefaultColor = Color.SaddleBrown;
            // The default background colour is set on the area's own BackColor child.
            Area.BackColor.DefaultColor = Color.BurlyWood;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new GroundLevelSetting(SettingName);
        }
    }
}
