// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumIDs).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumIDs
    {
    }
}
