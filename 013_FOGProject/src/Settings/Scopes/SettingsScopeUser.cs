/*
 * User-level settings scope. It records the current user's name once, at construction, and shows
 * it in a label built from a resource format template. It reports SettingsScope.User.
 */
using System.Windows.Forms;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Settings.Scopes
{
    internal class SettingsScopeUser : SettingsScope
    {
        #region Fields

        private readonly string m_userName;

        #endregion
        
        #region Constructor

        public SettingsScopeUser(IBelnoTra extension)
            : base(extension)
        {
            // The name is read only here, so the label never reflects a later change of user. With
            // no current user or a null name, an empty string is put into the template.
            m_userName = extension.ConfigurationManager.CurrentUser?.UserName ?? string.Empty;
        }

        #endregion

        public override string DisplayName
        {
            get { return Resources.SCOPE_USER; }
        }

        public override FOG.Interfaces.SettingsScope Scope
        {
            get { return FOG.Interfaces.SettingsScope.User; }
        }

        protected override Control CreateControl()
        {
            return new Label()
            {
                AutoSize = true,
                Text = string.Format(Resources.CURRENT_USER_SETTINGS_TEMPLATE, m_userName)
            };
        }
    }
}
