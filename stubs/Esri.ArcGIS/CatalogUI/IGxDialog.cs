// Stands in for the ArcObjects library ESRI.ArcGIS.CatalogUI (IGxDialog).
using ESRI.ArcGIS.Catalog;

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxDialog
    {
        bool AllowMultiSelect { get; set; }
        string ButtonCaption { get; set; }
        IGxObject FinalLocation { get; }
        IGxCatalog InternalCatalog { get; }
        string Name { get; set; }
        IGxObjectFilter ObjectFilter { get; set; }
        bool RememberLocation { get; set; }
        object StartingLocation { get; set; }
        string Title { get; set; }
        bool DoModalOpen(int parentWindow, out IEnumGxObject Selection);
        bool DoModalSave(int parentWindow);
    }
}
