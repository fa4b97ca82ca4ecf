using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки пересекающих труб.
    /// </summary>
    internal class CrossingPipeSetting : FOGSettingContainer, ICrossingPipeSetting
    {
        /// <summary>
        /// These are the keys shared by the getters and LoadContent, so keep each pair in step.
        /// </summary>
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string AREA_SETTING_NAME = "Area";

        public CrossingPipeSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDraw
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGAreaSetting Area
        {
            get { return (IFOGAreaSetting)GetSetting(AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // This runs after LoadContent from the base constructor, so IsDraw and Area already
            // exist. Only the defaults change here; current values pick them up when they are
            // discarded or read.
            IsDraw.DefaultValue = true;
            Area.BackColor.DefaultColor = Color.LightGray;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CrossingPipeSetting(SettingName);
        }
    }
}
