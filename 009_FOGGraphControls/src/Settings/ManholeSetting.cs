/*
 * Holds the two drawing switches for manholes, each a boolean child added in LoadContent and read
 * back through a property that casts the child found under the same name constant.
 * InitailizeOwnDefaults sets both defaults to true and reaches the children through those
 * properties, so it needs LoadContent to have run first.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки шахт.
    /// </summary>
    internal class ManholeSetting : FOGSettingContainer, IManholeSetting
    {
        /// <summary>
        /// Each name constant is used both to register a child and to look it up again, so both
        /// uses must stay identical.
        /// </summary>
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string IS_DRAW_LEGEND_SETTING_NAME = "IsDrawLegend";

        public ManholeSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDraw
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGBoolSetting IsDrawLegend
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_LEGEND_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_DRAW_LEGEND_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            IsDraw.DefaultValue = true;
            IsDrawLegend.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new ManholeSetting(SettingName);
        }
    }
}
