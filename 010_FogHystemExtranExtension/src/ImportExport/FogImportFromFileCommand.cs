/*
 * Exposes the shared import-from-file command to COM under its own GUID and ProgId. It sets only
 * the command name and a dialog flag, and everything else is inherited.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// Registers the shared import-from-file command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("79ff5f07-fbb9-4cd2-a165-f54d6e5ea97a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.FogImportFromFileCommand")]
    public sealed class FogImportFromFileCommand : Fog.Extension.ImportExport.FogImportFromFileCommand
    {
        public FogImportFromFileCommand()
        {
            // Each instance gets this name when it is built, which is the ProgId with dots swapped
            // for underscores.
            CommandName = "Fog_HystemExtran_Extension_ImportExport_FogImportFromFileCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
