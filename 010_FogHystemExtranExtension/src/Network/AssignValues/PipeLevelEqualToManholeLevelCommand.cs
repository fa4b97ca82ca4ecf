/*
 * Exposes the shared PipeLevelEqualToManholeLevelCommand to COM under this extension's own GUID,
 * ProgID and command name. Everything else, including whether it opens a dialog, comes from the
 * base class.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("56febe62-d49c-4fa7-a360-d58dcdbf1034")]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.PipeLevelEqualToManholeLevelCommand")]
    public sealed class PipeLevelEqualToManholeLevelCommand : global::Fog.Extension.Network.AssignValues.PipeLevelEqualToManholeLevelCommand
    {
        public PipeLevelEqualToManholeLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_AssignValues_PipeLevelEqualToManholeLevelCommand";
        }
    }
}
