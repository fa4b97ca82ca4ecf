/*
 * Exposes the shared RecalculateSlopeCommand to COM under this extension's own GUID, ProgID and
 * command name. All behaviour comes from the base class.
 */
namespace Fog.HystemExtran.Extension.Network.Design
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("65be114d-7b6c-4a31-94f2-5a4230aa671c")]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.RecalculateSlopeCommand")]
    public sealed class RecalculateSlopeCommand : global::Fog.Extension.Network.Design.RecalculateSlopeCommand
    {
        public RecalculateSlopeCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_RecalculateSlopeCommand";
        }
    }
}
