/*
 * Exposes the shared data transfer command to COM under its own GUID and ProgId. It sets only the
 * command name and a dialog flag, and everything else is inherited.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// Registers the shared data transfer command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("759c08ff-5e96-4303-a226-385dc3ab1ab5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.DataTransferCommand")]
    public sealed class DataTransferCommand : Fog.Extension.ImportExport.DataTransferCommand
    {
        public DataTransferCommand()
        {
            // Each instance gets this name when it is built, which is the ProgId with dots swapped
            // for underscores.
            CommandName = "Fog_HystemExtran_Extension_ImportExport_DataTransferCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
