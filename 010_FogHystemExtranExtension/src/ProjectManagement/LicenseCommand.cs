/*
 * COM-visible HystemExtran variant of the license command that sets its own command name and
 * reports that it opens a dialog.
 */
using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action opens the license dialog.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.LicenseCommand")]
    [Guid("ee49d45b-870e-44e9-8053-147cc058e45b")]
    public class LicenseCommand : Fog.Extension.ProjectManagement.LicenseCommand {
        public LicenseCommand() {
            // Assigned after the base constructor, so it overrides any name set there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_LicenseCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
