using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Result layer of this extension that shows values given to it beforehand.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("c21492c0-d372-44ce-ac34-a1fecd18d326"), ProgId("Fog.HystemExtran.Extension.Customization.DynamicLayer.DynamicPresetDataResultLayer")]
    public sealed class DynamicPresetDataResultLayer : Fog.Extension.Customization.DynamicLayer.DynamicPresetDataResultLayer
    {
    }
}
