/*
 * Groups two colour settings, FromColor and ToColor, for an area with a vertical gradient. The
 * base constructor first calls LoadContent to add both children and then calls
 * InitailizeOwnDefaults to set their default colours. Reset, provider reads and writes, and Assign
 * are handled by the container base.
 */
using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки области с вертикальным градиентом.
    /// </summary>
    internal class FOGGradientAreaSetting : FOGSettingContainer, IFOGGradientAreaSetting
    {
        private const string FROM_COLOR_SETTING_NAME = "FromColor";
        private const string TO_COLOR_SETTING_NAME = "ToColor";

        public FOGGradientAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGColorSetting FromColor
        {
            // Looks the child up by name on every get, so it returns null if the child has been
            // removed.
            get { return (IFOGColorSetting)GetSetting(FROM_COLOR_SETTING_NAME); }
        }

        public IFOGColorSetting ToColor
        {
            get { return (IFOGColorSetting)GetSetting(TO_COLOR_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGColorSetting(FROM_COLOR_SETTING_NAME));
            AddSetting(new FOGColorSetting(TO_COLOR_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // This runs after LoadContent in the base constructor, so both colour children already
            // exist here.
            FromColor.DefaultColor = Color.SandyBrown;
            ToColor.DefaultColor = Color.White;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FOGGradientAreaSetting(SettingName);
        }
    }
}
