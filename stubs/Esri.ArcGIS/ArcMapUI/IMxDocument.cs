// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IMxDocument).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxDocument
    {
        IActiveView ActiveView { get; set; }
        IActiveView ActivatedView { get; }
        IMap FocusMap { get; set; }
        IMaps Maps { get; }
        IPageLayout PageLayout { get; set; }
        ESRI.ArcGIS.Display.ISymbol DefaultFillSymbol { get; set; }
        IEnumLayer SelectedLayers { get; }
        ILayer SelectedLayer { get; }
        object SelectedItem { get; set; }
        void UpdateContents();
        void AddLayer(ILayer layer);
        void AddLayers(IEnumLayer layers, bool autoArrange);
        IOperationStack OperationStack { get; }
    }
}
