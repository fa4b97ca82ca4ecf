using FOG.Interfaces;
using System;
using System.Windows.Forms;

namespace FOG.Project
{
    /// <summary>
    /// Class for project settings.
    /// </summary>
    public class FogProjectSettings : Fog.Application.Settings.FogSettings, IGeneralProjectSettings
    {
        #region Variables

        private FOGBaseProjectSettingsControl m_control;
        /// <summary>
        /// Default maximum distance, in map units, used for automatic catchment assignment.
        /// </summary>
        private double m_autoAssignDistance = 100.0;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FogProjectSettings"/> class.
        /// </summary>
        /// <param name="project">Project of the settings.</param>
        public FogProjectSettings(IFogProject project) : base(project.ConfigurationManager.Extension)
        {
            Name = "Project";

            // Automatic assignment after creation is switched on by default.
            AutoAssignCatchmentsAfterCreating = true;
        }
        #endregion

        #region FOGSettings Member

        /// <summary>
        /// Get display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Common.Properties.Resources.SETTINGS_PROJECT; // Project
            }
        }

        /// <summary>
        /// Creates project setting control.
        /// </summary>
        /// <returns></returns>
        protected override Control CreateControl()
        {
            // The control is kept so Apply can read back the values the user edited.
            m_control = new FOGBaseProjectSettingsControl
            {
                AutoAssign = AutoAssignCatchmentsAfterCreating,
                AutoAssignDistance = AutoAssignDistance
            };

            return m_control;
        }

        /// <summary>
        /// Gets or sets the <see cref="bool" /> value 
        /// if the catchments will be assigned automatically after the link layer has been recreated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the catchments will be assigned automatically after the link layer has been recreated, <c>false</c> otherwise.
        /// </value>
        [Fog.Application.Settings.UserSettingDescriptionProperty]
        public bool AutoAssignCatchmentsAfterCreating
        { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="double" /> value
        /// of the maximum possible distance at which a surface object is automatically assigned to a manhole.
        /// </summary>
        /// <value>
        /// The max. distance during the automatic assignment of surface objects to manholes.
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">AutoAssignDistance - Value is negative.</exception>
        [Fog.Application.Settings.UserSettingDescriptionProperty]
        public double AutoAssignDistance
        {
            get => m_autoAssignDistance;
            // Negative distances throw; zero is accepted.
            set => m_autoAssignDistance = value < 0.0 ? throw new ArgumentOutOfRangeException("Max. auto assign distance", Common.Properties.Resources.ERROR_ASSIGN_COMMAND_NEGATIVE_VALUE) : value;
        }

        /// <summary>
        /// Apply settings values from form.
        /// </summary>
        public override void Apply()
        {
            // Before the control has been created there is nothing to read back, and only the base
            // Apply runs.
            if (m_control != null)
            {
                AutoAssignCatchmentsAfterCreating = m_control.AutoAssign;
                // A negative value entered in the control throws here, before base.Apply runs.
                AutoAssignDistance = m_control.AutoAssignDistance;
            }

            base.Apply();
        }
        #endregion
    }
}
