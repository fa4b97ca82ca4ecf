/*
 * COM-visible HystemExtran variant of the base close-project command that only assigns its own
 * command name.
 */
using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action closes the currently loaded project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.CloseProjectCommand")]
    [Guid("7eb1886f-4bc1-4344-b017-dbdea1a0f5b6")]
    public sealed class CloseProjectCommand : Fog.Extension.ProjectManagement.CloseProjectCommand {
        public CloseProjectCommand() {
            // Runs after the base constructor, so this replaces any name set there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_CloseProjectCommand";
        }
    }
}
