using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Customization.DirectionLine
{
    /// <summary>
    /// Direction line renderer of this extension; the environment hands it out for new layers.
    /// The GUID is the renderer's ID stored with the layer.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("dd6f3721-fc51-4094-90ae-bc1ad77cc746"), ProgId("Fog.HystemExtran.Extension.Customization.DirectionLine.FogDirectionLineRendererWithDirectedSymbol")]
    public sealed class FogDirectionLineRendererWithDirectedSymbol : Fog.Extension.Customization.DirectionLine.FogDirectionLineRendererWithDirectedSymbol
    {
    }
}
