using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Result layer of this extension that reads its values from the live link.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("fe9c215a-96eb-408a-99f2-06027159ca9d"), ProgId("Fog.HystemExtran.Extension.Customization.DynamicLayer.DynamicLiveLinkResultLayer")]
    public sealed class DynamicLiveLinkResultLayer : Fog.Extension.Customization.DynamicLayer.DynamicLiveLinkResultLayer
    {
    }
}
