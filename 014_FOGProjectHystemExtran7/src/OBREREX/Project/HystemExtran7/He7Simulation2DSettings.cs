/*
 * Holds the minimum water level setting for the 2D simulation task and swaps it with an editing
 * control. CreateControl fills a new control from the stored value and keeps a reference to it.
 * Apply copies the edited value back, but only if that control was created, and then runs the base
 * Apply.
 */
using System.Windows.Forms;

using Fog.Application.Settings;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Simulation2DSettings : IFogSettings
    {
        double MinWaterlevel { get; set; }
    }
}

namespace FOG.Project.HystemExtran7.Settings.Sim2D
{
    internal class He7Simulation2DSettings : FogSettings, IHe7Simulation2DSettings
    {
        public const string TASK_ID = "Simulation2D";
        public const string MINIMUM_WATERLEVEL = "MinimumWaterlevel";
        /// <summary>
        /// Null until CreateControl runs, which tells Apply whether there are edits to read.
        /// </summary>
        private He7Simulation2DSettingsControl m_control;

        public He7Simulation2DSettings(IFogProject project)
            : base(project.ConfigurationManager.Extension)
        {
            Name = TASK_ID;
            // Starts at 1 until Apply copies in a value from the control.
            MinWaterlevel = 1;
        }

        public override string DisplayName
        {
            get { return Resources.SETTINGS_2D_SIMULATION; }
        }

        [UserSettingDescriptionProperty(TaskID = TASK_ID, PropertyName = MINIMUM_WATERLEVEL, DefaultValue = false)]
        public double MinWaterlevel { get; set; }

        protected override Control CreateControl()
        {
            m_control = new He7Simulation2DSettingsControl
                {
                    MinWaterlevel = MinWaterlevel
                };
            return m_control;
        }

        public override void Apply()
        {
            // With no control created, the stored value stays as it is and only the base Apply
            // runs.
            if (m_control != null)
            {
                MinWaterlevel = m_control.MinWaterlevel;
            }

            base.Apply();
        }
    }
}
