/*
 * Exposes the shared ManholeLevelEqualToPipeLevelCommand to COM under this extension's own GUID,
 * ProgID and command name. Everything else, including whether it opens a dialog, comes from the
 * base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9063ef5a-07c9-4c5e-b8a7-fb666896ddb0")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.ManholeLevelEqualToPipeLevelCommand")]
    public sealed class ManholeLevelEqualToPipeLevelCommand : global::Fog.Extension.Network.AssignValues.ManholeLevelEqualToPipeLevelCommand
    {
        public ManholeLevelEqualToPipeLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_ManholeLevelEqualToPipeLevelCommand";
        }
    }
}
