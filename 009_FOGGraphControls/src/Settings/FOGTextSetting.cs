using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
	/// <summary>
	/// Настройки для работы с текстом.
	/// </summary>
	internal class FOGTextSetting : FOGSettingContainer,
        IFOGTextSetting
	{
        /// <summary>
        /// The property getters find the sub-settings by these names, so they must match the names
        /// used in LoadContent.
        /// </summary>
        private const string FONT_SETTING_NAME = "Font";
        private const string COLOR_SETTING_NAME = "Color";
        private const string ROTATE_ANGLE_SETTING_NAME = "RotateAngle";

        /// <summary>
        /// Имя настроек.
        /// </summary>
        public FOGTextSetting(string settingName)
            : base(settingName)
        {}

		/// <summary>
        /// Возвращает настройки шрифта.
		/// </summary>
        public IFOGFontSetting Font
		{
            get { return (IFOGFontSetting)GetSetting(FONT_SETTING_NAME); }
		}

		/// <summary>
        /// Возвращает настройки цвета.
		/// </summary>
        public IFOGColorSetting Color
        {
            get { return (IFOGColorSetting)GetSetting(COLOR_SETTING_NAME); }
		}

        /// <summary>
        /// Угол поворота в градусах.
        /// </summary>
        public IFOGFloatSetting RotateAngle
        {
            // Zero means unrotated text, which is the default set below.
            get { return (IFOGFloatSetting)GetSetting(ROTATE_ANGLE_SETTING_NAME); }
        }

        #region IProjectPersistent Members
        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGFontSetting(FONT_SETTING_NAME));
            AddSetting(new FOGColorSetting(COLOR_SETTING_NAME));
            AddSetting(new FOGFloatSetting(ROTATE_ANGLE_SETTING_NAME));
        }
        #endregion

        #region BaseSetting Members
        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Each default is applied only if its sub-setting was loaded, so a missing one is
            // skipped rather than throwing.
            if (Font != null)
            {
                // The size uses the font setting's own unit.
                Font.DefaultName = "Tahoma";
                Font.DefaultSize = 10;
            }
            if (Color != null)
                Color.DefaultColor = System.Drawing.Color.Black;
            if (RotateAngle != null)
                RotateAngle.DefaultValue = 0f;
        }
        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // The template carries only the setting name; sub-settings come from LoadContent.
            return new FOGTextSetting(SettingName);
        }
        #endregion
    }
}
