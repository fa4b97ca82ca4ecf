/*
 * COM-visible HystemExtran variant of the open-project command that gives it its own command name
 * and reports that it opens a dialog.
 */
using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action opens an existing project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.OpenProjectCommand")]
    [Guid("2ef5fee9-bfa6-4152-b536-cbcc25f6130b")]
    public sealed class OpenProjectCommand : Fog.Extension.ProjectManagement.OpenProjectCommand {
        public OpenProjectCommand()
        {
            // Assigned after the base constructor has run, so it overrides any name set there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_OpenProjectCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
