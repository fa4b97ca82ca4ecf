/*
 * Exposes the shared SnappingPipeToManholeCommand to COM under this extension's own GUID, ProgID
 * and command name. It also marks the command as one that opens a dialog.
 */
namespace Fog.HystemExtran.Extension.Network.Design
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2a835c42-16a7-4791-92d0-0cddc9d7cf72")]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.SnappingPipeToManholeCommand")]
    public sealed class SnappingPipeToManholeCommand : global::Fog.Extension.Network.Design.SnappingPipeToManholeCommand
    {
        public SnappingPipeToManholeCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_SnappingPipeToManholeCommand";
        }

        protected override bool IsDialogOpeningCommand => true;
    }
}
