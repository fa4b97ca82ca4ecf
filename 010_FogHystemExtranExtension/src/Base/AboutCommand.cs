/*
 * Registers the shared about command with COM under this extension's own GUID, ProgID and command
 * name. It also reports itself as a command that opens a dialog.
 */
using Fog.Extension.Base;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Base
{
    [ComVisible(true)]
    [Guid("cdc8b741-d4a5-4538-83cd-da46181b9b04")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Base.AboutCommand")]
    public sealed class AboutCommand : Fog.Extension.Base.AboutCommand
    {
        public AboutCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Base_AboutCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
