/*
 * COM-visible HystemExtran variant of the new-project command that sets its own command name and
 * reports that it opens a dialog.
 */
using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action creates a new project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.NewProjectCommand")]
    [Guid("0060a362-e923-47e4-9cbf-c654bd95b31f")]
    public sealed class NewProjectCommand : Fog.Extension.ProjectManagement.NewProjectCommand {
        public NewProjectCommand()
        {
            // The base constructor runs first, so this assignment wins over any name it set.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_NewProjectCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
