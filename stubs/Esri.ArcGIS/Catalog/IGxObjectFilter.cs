// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectFilter).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectFilter
    {
        string Description { get; }
        string Name { get; }
        bool CanChooseObject(IGxObject @object, ref esriDoubleClickResult result);
        bool CanDisplayObject(IGxObject @object);
        bool CanSaveObject(IGxObject Location, string newObjectName, ref bool objectAlreadyExists);
    }
}
