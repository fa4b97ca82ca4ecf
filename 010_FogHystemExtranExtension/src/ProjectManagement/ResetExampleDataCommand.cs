using Fog.Extension.ProjectManagement;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action loads an example project and replaces the originally stored network file with the one associated to the project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.ResetExampleDataCommand")]
    [Guid("C59D3AD7-354F-4EA9-8264-57FA5D0AEEA1")]
    public class ResetExampleDataCommand : Fog.Extension.ProjectManagement.ResetExampleDataCommand {
        /// <summary>
        /// Loading and resetting the example project is inherited unchanged from the base command.
        /// </summary>
        public ResetExampleDataCommand() {
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_ResetExampleDataCommand";
        }
    }
}
