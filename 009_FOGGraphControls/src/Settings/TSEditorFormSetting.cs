using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки окна просмотра временного ряда.
    /// </summary>
    internal class TSEditorFormSetting : FOGSettingContainer, ITSEditorFormSetting
    {
        private const string T_S_EDITOR_SETTING_NAME = "TSEditor";

        public TSEditorFormSetting(string settingName)
            : base(settingName)
        {
        }

        public ITSEditorControlSetting TSEditor
        {
            get { return (ITSEditorControlSetting)GetSetting(T_S_EDITOR_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new TSEditorControlSetting(T_S_EDITOR_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new TSEditorFormSetting(SettingName);
        }
    }
}
