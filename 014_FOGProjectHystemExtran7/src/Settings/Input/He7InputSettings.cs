/*
 * Holds three user settings: Hystem expert mode, Extran expert mode and show extensions. Each is
 * stored through UserSettingDescriptionProperty attributes under the task id "InputSettings".
 * CreateControl shows the current values in a He7InputSettingsControl. Apply copies the edited
 * check states back before the base Apply runs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using FOG.Project;


namespace FOG.Project.HystemExtran7.Settings.Input
{
    public class He7InputSettings : FogSettings, IHe7InputSettings
    {
        /// <summary>
        /// These must be constants because attribute arguments accept only compile-time values.
        /// </summary>
        public const string TASK_ID = "InputSettings";
        public const string HYSTEM_EXPERT_MODE = "HystemExpert";
        public const string EXTRAN_EXPERT_MODE = "ExtranExpert";
        public const string SHOW_EXTENSIONS = "ShowExtensions";

        /// <summary>
        /// Kept so Apply can read the edited values; it is null until CreateControl runs.
        /// </summary>
        private He7InputSettingsControl m_control;

        public He7InputSettings(FOG.Interfaces.IFogProject project) : base(project.ConfigurationManager.Extension)
        {
            Name = "Input Settings";

            // These start as false, matching the attributes' DefaultValue.
            HystemExpertMode = false;
            ExtranExpertMode = false;
            ShowExtensions = false;
        }

        public override string DisplayName
        {
            get
            {
                return Resources.SETTINGS_INPUT;
            }
        }

        [UserSettingDescriptionProperty(TaskID = TASK_ID, PropertyName = HYSTEM_EXPERT_MODE, DefaultValue = false)]
        public bool HystemExpertMode { get; set; }

        [UserSettingDescriptionProperty(TaskID = TASK_ID, PropertyName = EXTRAN_EXPERT_MODE, DefaultValue = false)]
        public bool ExtranExpertMode { get; set; }

        [UserSettingDescriptionProperty(TaskID = TASK_ID, PropertyName = SHOW_EXTENSIONS, DefaultValue = false)]
        public bool ShowExtensions { get; set; }

        protected override Control CreateControl()
        {
            m_control = new He7InputSettingsControl
                            {
                                HystemExpert = HystemExpertMode,
                                ExtranExpert = ExtranExpertMode,
                                ShowExtensions = ShowExtensions
                            };

            return m_control;
        }

        public override void Apply()
        {
            // If no control was ever created, Apply leaves the values as they are and only runs
            // the base step.
            if (m_control != null)
            {
                HystemExpertMode = m_control.HystemExpert;
                ExtranExpertMode = m_control.ExtranExpert;
                ShowExtensions = m_control.ShowExtensions;
            }

            // This runs after the copy so the base step sees the new values.
            base.Apply();
        }
    }
}
