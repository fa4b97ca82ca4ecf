using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки области: цвет заливки и граница.
    /// </summary>
    internal class FOGAreaSetting : FOGSettingContainer, IFOGAreaSetting
    {
        private const string BACK_COLOR_SETTING_NAME = "BackColor";
        private const string BORDER_SETTING_NAME = "Border";

        public FOGAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGColorSetting BackColor
        {
            get { return (IFOGColorSetting)GetSetting(BACK_COLOR_SETTING_NAME); }
        }

        public IFOGLineSetting Border
        {
            get { return (IFOGLineSetting)GetSetting(BORDER_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGColorSetting(BACK_COLOR_SETTING_NAME));
            AddSetting(new FOGLineSetting(BORDER_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            BackColor.DefaultColor = Color.White;
            Border.DefaultColor = Color.Black;
            Border.DefaultWidth = 1;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FOGAreaSetting(SettingName);
        }
    }
}
