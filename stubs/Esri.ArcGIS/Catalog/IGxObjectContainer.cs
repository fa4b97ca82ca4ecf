// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectContainer).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectContainer
    {
        bool AreChildrenViewable { get; }
        IEnumGxObject Children { get; }
        bool HasChildren { get; }
        IGxObject AddChild(IGxObject child);
        void DeleteChild(IGxObject child);
    }
}
