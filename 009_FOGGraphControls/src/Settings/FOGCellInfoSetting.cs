using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Описание строки таблицы продольного профиля.
    /// </summary>
    internal class FOGCellInfoSetting : FOGSettingContainer, IFOGCellInfoSetting
    {
        /// <summary>
        /// These are the keys shared by the getters and LoadContent. A mismatch makes a getter
        /// return null instead of throwing.
        /// </summary>
        private const string NAME_SETTING_NAME = "Name";
        private const string CAPTION_SETTING_NAME = "Caption";
        private const string UNIT_SETTING_NAME = "Unit";
        private const string ENGINE_SETTING_NAME = "Engine";
        private const string IS_VISIBLE_SETTING_NAME = "IsVisible";
        private const string PRECISION_SETTING_NAME = "Precision";
        private const string RESTRICT_LENGTH_SETTING_NAME = "RestrictLength";

        public FOGCellInfoSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGStringSetting Name
        {
            get { return (IFOGStringSetting)GetSetting(NAME_SETTING_NAME); }
        }

        public IFOGStringSetting Caption
        {
            get { return (IFOGStringSetting)GetSetting(CAPTION_SETTING_NAME); }
        }

        public IFOGStringSetting Unit
        {
            get { return (IFOGStringSetting)GetSetting(UNIT_SETTING_NAME); }
        }

        public IFOGIntSetting Engine
        {
            get { return (IFOGIntSetting)GetSetting(ENGINE_SETTING_NAME); }
        }

        public IFOGBoolSetting IsVisible
        {
            get { return (IFOGBoolSetting)GetSetting(IS_VISIBLE_SETTING_NAME); }
        }

        public IFOGIntSetting Precision
        {
            get { return (IFOGIntSetting)GetSetting(PRECISION_SETTING_NAME); }
        }

        public IFOGIntSetting RestrictLength
        {
            get { return (IFOGIntSetting)GetSetting(RESTRICT_LENGTH_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            // The order here becomes the order of Settings and of provider reads and writes. With
            // no InitailizeOwnDefaults override, each sub-setting keeps its own type's defaults.
            AddSetting(new FOGStringSetting(NAME_SETTING_NAME));
            AddSetting(new FOGStringSetting(CAPTION_SETTING_NAME));
            AddSetting(new FOGStringSetting(UNIT_SETTING_NAME));
            AddSetting(new FOGIntSetting(ENGINE_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_VISIBLE_SETTING_NAME));
            AddSetting(new FOGIntSetting(PRECISION_SETTING_NAME));
            AddSetting(new FOGIntSetting(RESTRICT_LENGTH_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // The new container gets fresh sub-settings from LoadContent, not this instance's
            // values.
            return new FOGCellInfoSetting(SettingName);
        }
    }
}
