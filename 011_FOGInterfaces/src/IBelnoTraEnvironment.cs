/*
 * Declares an environment that finds the IBelnoTra for an ArcGIS application and exposes category
 * and tool GUID strings. It also creates renderers, result layers, symbols, profile elements and
 * time-series windows. An IBelnoTraLink receives it through RegisterExtensionEnvironment.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
    public interface IBelnoTraEnvironment
    {
        IBelnoTra GetExtension(IApplication application);
        string ExtensionCategory { get; }
        string CoordinateToolGuid { get; }
        string SelectionToolGuid { get; }

        IFOGDirectionLineRenderer CreateDirectionLineRenderer();
        IDynamicResultLayer CreateDynamicLiveLinkResultLayer();
        IDynamicResultLayer CreateDynamicPresetDataResultLayer();
        IFogDirectedLineSymbol CreateDirectedLineSymbol();
        IIndependentProfileGraphicElement CreateLongitudinalProfileDispayElement();
        IFogWindowCollection CreateTimeSeriesWindowCollection(IApplication application);
    }
}
