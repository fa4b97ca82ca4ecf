using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action allows you to edit the information of a project: e.g. description, author, etc.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.EditProjectCommand")]
    [Guid("ad7387e0-b5e3-49ca-be80-7c7ac53e8aff")]
    public sealed class EditProjectCommand : Fog.Extension.ProjectManagement.EditProjectCommand {
        /// <summary>
        /// Editing project information is implemented in the base command; this subclass gives the
        /// name used by this extension.
        /// </summary>
        public EditProjectCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_EditProjectCommand";
        }

        /// <summary>
        /// Project details are edited in a dialog, hence true.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
