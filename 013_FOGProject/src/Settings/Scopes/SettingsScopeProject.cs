/*
 * Project-level settings scope. It reports SettingsScope.Project, takes its display name from
 * resources and uses a label with the project settings description as its control.
 */
using System.Windows.Forms;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Settings.Scopes
{
    internal class SettingsScopeProject : SettingsScope
    {
        public SettingsScopeProject(IBelnoTra extension)
            : base(extension)
        {
        }

        public override string DisplayName
        {
            get { return Resources.SCOPE_PROJECT; }
        }

        public override FOG.Interfaces.SettingsScope Scope
        {
            get { return FOG.Interfaces.SettingsScope.Project; }
        }

        /// <summary>
        /// Each call builds a new auto-sized Label. Its text is a fixed resource string and
        /// includes no project data.
        /// </summary>
        protected override Control CreateControl()
        {
            return new Label()
            {
                AutoSize = true,
                Text = Resources.CURRENT_PROJECT_SETTINGS_DESCRIPTION
            };
        }
    }
}
