/*
 * Exposes the shared edit-session command to COM under this extension's own GUID, ProgID and
 * command name, adding no behaviour beyond its base class.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Base;

namespace Fog.HystemExtran.Extension.Base
{
    [ComVisible(true)]
    [Guid("690e23b9-55ca-4049-a9b7-0ba2e8333dfe")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Base.EditSessionCommand")]
    public sealed class EditSessionCommand : Fog.Extension.Base.EditSessionCommand
    {
        public EditSessionCommand()
	    {
            CommandName = "Fog_HystemExtran_Extension_Base_EditSessionCommand";
	    }
    }
}
