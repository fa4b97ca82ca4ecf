using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Описание кривой продольного профиля.
    /// </summary>
    internal class FOGCurveInfoSetting : FOGSettingContainer, IFOGCurveInfoSetting
    {
        /// <summary>
        /// These are the keys shared by the getters and LoadContent.
        /// </summary>
        private const string NAME_SETTING_NAME = "Name";
        private const string CAPTION_SETTING_NAME = "Caption";
        private const string ENGINE_SETTING_NAME = "Engine";
        private const string IS_VISIBLE_SETTING_NAME = "IsVisible";
        private const string LINE_SETTING_NAME = "Line";

        public FOGCurveInfoSetting(string settingName)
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

        public IFOGIntSetting Engine
        {
            get { return (IFOGIntSetting)GetSetting(ENGINE_SETTING_NAME); }
        }

        public IFOGBoolSetting IsVisible
        {
            get { return (IFOGBoolSetting)GetSetting(IS_VISIBLE_SETTING_NAME); }
        }

        public IFOGLineSetting Line
        {
            get { return (IFOGLineSetting)GetSetting(LINE_SETTING_NAME); }
        }

        /// <summary>
        /// Кривая задана извне и не входит в списки кривых движка.
        /// </summary>
        public bool IsExternal { get; set; }

        /// <summary>
        /// base.Assign carries over the sub-settings. IsExternal is a plain property outside the
        /// list, so it is copied only here and is never read from or written to the provider.
        /// </summary>
        public override void Assign(BaseSetting source)
        {
            base.Assign(source);
            FOGCurveInfoSetting setting = source as FOGCurveInfoSetting;
            // A container of another type still passes its sub-settings through base.Assign, but
            // IsExternal keeps its current value.
            if (setting != null)
                IsExternal = setting.IsExternal;
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGStringSetting(NAME_SETTING_NAME));
            AddSetting(new FOGStringSetting(CAPTION_SETTING_NAME));
            AddSetting(new FOGIntSetting(ENGINE_SETTING_NAME));
            AddSetting(new FOGBoolSetting(IS_VISIBLE_SETTING_NAME));
            AddSetting(new FOGLineSetting(LINE_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // The template starts with IsExternal false, whatever this instance holds.
            return new FOGCurveInfoSetting(SettingName);
        }
    }
}
