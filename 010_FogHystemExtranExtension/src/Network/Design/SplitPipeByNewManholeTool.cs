/*
 * Exposes the shared SplitPipeByNewManholeTool to COM under this extension's own GUID, ProgID and
 * command name. All behaviour comes from the base class.
 */
namespace Fog.HystemExtran.Extension.Network.Design
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("81ee92d6-830f-4026-91ac-a29d72a2cc64")]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.SplitPipeByNewManholeTool")]
    public sealed class SplitPipeByNewManholeTool : global::Fog.Extension.Network.Design.SplitPipeByNewManholeTool
    {
        public SplitPipeByNewManholeTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_SplitPipeByNewManholeTool";
        }
    }
}
