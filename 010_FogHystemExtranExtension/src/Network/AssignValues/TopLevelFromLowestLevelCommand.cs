/*
 * Exposes the shared TopLevelFromLowestLevelCommand to COM under this extension's own GUID, ProgID
 * and command name. It also marks the command as one that opens a dialog. All of its level logic
 * comes from the base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1d9cd7a0-0b91-4ff3-a519-f2056ca54fa3")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.TopLevelFromLowestLevelCommand")]
    public sealed class TopLevelFromLowestLevelCommand : global::Fog.Extension.Network.AssignValues.TopLevelFromLowestLevelCommand
    {
        public TopLevelFromLowestLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_TopLevelFromLowestLevelCommand";
        }

        protected override bool IsDialogOpeningCommand => true;
    }
}
