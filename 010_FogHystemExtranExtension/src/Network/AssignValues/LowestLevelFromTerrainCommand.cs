/*
 * Exposes the shared LowestLevelFromTerrainCommand to COM under this extension's own GUID, ProgID
 * and command name. It also marks the command as one that opens a dialog. All of its level logic
 * comes from the base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("962dfe6d-ac26-4dbc-a089-b291e4587649")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.LowestLevelFromTerrainCommand")]
    public sealed class LowestLevelFromTerrainCommand : global::Fog.Extension.Network.AssignValues.LowestLevelFromTerrainCommand
    {
        public LowestLevelFromTerrainCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_LowestLevelFromTerrainCommand";
        }

        protected override bool IsDialogOpeningCommand => true;
    }
}
