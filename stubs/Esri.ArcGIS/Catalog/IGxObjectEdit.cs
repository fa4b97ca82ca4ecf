// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectEdit).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectEdit
    {
    }
}
