using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action can be used to make a complete copy of a project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.CopyProjectCommand")]
    [Guid("623bf450-1e74-4113-95a9-282013cef6f3")]
    public sealed class CopyProjectCommand : Fog.Extension.ProjectManagement.CopyProjectCommand {
        /// <summary>
        /// Copying a project works entirely in the shared base command; only the name and the
        /// dialog flag are set here.
        /// </summary>
        public CopyProjectCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_CopyProjectCommand";
        }

        /// <summary>
        /// The copy runs through a dialog, so this is declared as a dialog-opening command.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
