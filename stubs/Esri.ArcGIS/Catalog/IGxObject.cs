// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObject).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        string BaseName { get; }
        string Category { get; }
        UID ClassID { get; }
        string FullName { get; }
        IName InternalObjectName { get; }
        bool IsValid { get; }
        string Name { get; }
        IGxObject Parent { get; }
        void Refresh();
    }
}
