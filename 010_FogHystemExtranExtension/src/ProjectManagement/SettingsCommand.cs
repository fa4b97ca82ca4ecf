/*
 * COM-visible HystemExtran variant of the settings command that sets its own command name and
 * reports that it opens a dialog.
 */
using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action opens the settings dialog.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.SettingsCommand")]
    [Guid("c602d1e9-565e-427a-8ea9-0111764d9d6d")]
    public sealed class SettingsCommand : Fog.Extension.ProjectManagement.SettingsCommand {
        public SettingsCommand() {
            // Set after the base constructor has run, so this name overrides any value assigned
            // there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_SettingsCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
