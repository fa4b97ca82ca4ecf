// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectEdit).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectEdit
    {
        bool CanCopy();
        bool CanDelete();
        bool CanRename();
        void Delete();
        void Rename(string newShortName);
    }
}
