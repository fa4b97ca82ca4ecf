/*
 * Holds two children for the gabarite: a flag setting IsDraw and an area setting NoValueArea. The
 * base constructor adds both and then sets a default of true for the flag and light grey for the
 * area's background.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки габаритов.
    /// </summary>
    internal class GabariteSetting : FOGSettingContainer, IGabariteSetting
    {
        private const string IS_DRAW_SETTING_NAME = "IsDraw";
        private const string NO_VALUE_AREA_SETTING_NAME = "NoValueArea";

        public GabariteSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDraw
        {
            // Returns null if the IsDraw child has been removed.
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_SETTING_NAME); }
        }

        public IFOGAreaSetting NoValueArea
        {
            get { return (IFOGAreaSetting)GetSetting(NO_VALUE_AREA_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_SETTING_NAME));
            AddSetting(new FOGAreaSetting(NO_VALUE_AREA_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Only the defaults are set here; the current values take them when
            // DiscardAllValuesToDefaults runs.
            IsDraw.DefaultValue = true;
            // Reaches into the area's own BackColor child, which exists once the area's
            // constructor has run.
            NoValueArea.BackColor.DefaultColor = Color.LightGray;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new GabariteSetting(SettingName);
        }
    }
}
