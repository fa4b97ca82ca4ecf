/*
 * Exposes the shared LowestLevelFromTopLevelCommand to COM under this extension's own GUID, ProgID
 * and command name. It also marks the command as one that opens a dialog. All of its level logic
 * comes from the base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("464a4a7d-0708-43f8-9036-63845102c3cd")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.LowestLevelFromTopLevelCommand")]
    public sealed class LowestLevelFromTopLevelCommand : global::Fog.Extension.Network.AssignValues.LowestLevelFromTopLevelCommand
    {
        public LowestLevelFromTopLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_LowestLevelFromTopLevelCommand";
        }

        protected override bool IsDialogOpeningCommand => true;
    }
}
