using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки редактора поперечного сечения.
    /// </summary>
    internal class CSEditorControlSetting : FOGSettingContainer, ICSEditorControlSetting
    {
        private const string GRAPH_CONTROL_SETTING_NAME = "GraphControl";

        public CSEditorControlSetting(string settingName)
            : base(settingName)
        {
        }

        public ICSGraphControlSetting GraphControl
        {
            get { return (ICSGraphControlSetting)GetSetting(GRAPH_CONTROL_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new CrossSectionGraphControlSetting(GRAPH_CONTROL_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new CSEditorControlSetting(SettingName);
        }
    }
}
