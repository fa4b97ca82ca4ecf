/*
 * Exposes the shared TopLevelEqualToTerrainLevelCommand to COM under this extension's own GUID,
 * ProgID and command name. Everything else, including whether it opens a dialog, comes from the
 * base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("67917e05-ba22-4d8e-89e5-ec97cce7ebfd")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.TopLevelEqualToTerrainLevelCommand")]
    public sealed class TopLevelEqualToTerrainLevelCommand : global::Fog.Extension.Network.AssignValues.TopLevelEqualToTerrainLevelCommand
    {
        public TopLevelEqualToTerrainLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_TopLevelEqualToTerrainLevelCommand";
        }
    }
}
