using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки просмотра временного ряда.
    /// </summary>
    internal class TSEditorControlSetting : FOGSettingContainer, ITSEditorControlSetting
    {
        private const string GRAPH_CONTROL_SETTING_NAME = "GraphControl";

        public TSEditorControlSetting(string settingName)
            : base(settingName)
        {
        }

        public ITSGraphControlSetting GraphControl
        {
            get { return (ITSGraphControlSetting)GetSetting(GRAPH_CONTROL_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new TSGraphControlSetting(GRAPH_CONTROL_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new TSEditorControlSetting(SettingName);
        }
    }
}
