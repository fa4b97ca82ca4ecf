// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDatasetSchemaEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDatasetSchemaEdit
    {
    }
}
