/*
 * Exposes the shared export-to-file command to COM under its own GUID and ProgId. It sets only the
 * command name and a dialog flag, and everything else is inherited.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// Registers the shared export-to-file command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("ad1a3ae0-7787-423a-bd41-f18db81898bc")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.FogExportToFileCommand")]
    public sealed class FogExportToFileCommand : Fog.Extension.ImportExport.FogExportToFileCommand
    {
        public FogExportToFileCommand()
        {
            // Each instance gets this name when it is built, which is the ProgId with dots swapped
            // for underscores.
            CommandName = "Fog_HystemExtran_Extension_ImportExport_FogExportToFileCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
