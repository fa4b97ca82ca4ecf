using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки окна редактора поперечного сечения.
    /// </summary>
    public class CrossSectionEditorFormSetting : FOGSettingContainer, ICrossSectionEditorFormSetting
    {
        private const string C_S_EDITOR_SETTING_NAME = "CSEditor";

        public CrossSectionEditorFormSetting(string settingName)
            : base(settingName)
        {
        }

        public ICSEditorControlSetting CSEditor
        {
            get { return (ICSEditorControlSetting)GetSetting(C_S_EDITOR_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new CSEditorControlSetting(C_S_EDITOR_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CrossSectionEditorFormSetting(SettingName);
        }
    }
}
