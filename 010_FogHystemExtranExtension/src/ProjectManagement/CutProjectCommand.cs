using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action copies a complete project into a user defined directory and removes this project afterwards from its original directory.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.CutProjectCommand")]
    [Guid("cc18832e-3ba8-4357-a059-c9e012ff9566")]
    public sealed class CutProjectCommand : Fog.Extension.ProjectManagement.CutProjectCommand {
        /// <summary>
        /// The move behaviour, copying then deleting the original, comes entirely from the base
        /// command.
        /// </summary>
        public CutProjectCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_CutProjectCommand";
        }

        /// <summary>
        /// The target directory is chosen in a dialog, so the command is flagged as dialog-opening.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
