/*
 * Reads and writes just the automatic-logon flag of one user, under the same section and value
 * names that FogLogonUserSettingsAdapter uses, without needing a configuration manager. Load takes
 * the name from the user, and Save refuses a user whose name differs from it.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    public class FogLogonUserSettingsLight
    {
        private const string DIALOG_ID = "Logon dialog";
        private const string IS_AUTO_LOGON = "Is Automatic Logon";

        public string UserName { get; set; }
        public bool IsAutomatedLogon { get; set; }

        public void Load(IFogUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            // A missing stored value reads as false.
            this.IsAutomatedLogon = user.GetNullableTypedValue<bool>(DIALOG_ID, IS_AUTO_LOGON) ?? default(bool);

            this.UserName = user.UserName;
        }

        public void Save(IFogUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            // Case-sensitive comparison, so the flag is never written into another user's
            // settings. A null name on both sides passes.
            if (user.UserName != this.UserName)
            {
                throw new ArgumentException(string.Format("User is expected to be of name '{0}' but was {1}", this.UserName ?? string.Empty, user.UserName));
            }

            user.SetTypedValue(DIALOG_ID, IS_AUTO_LOGON, this.IsAutomatedLogon);

            user.SaveSettings();
        }
    }
}
