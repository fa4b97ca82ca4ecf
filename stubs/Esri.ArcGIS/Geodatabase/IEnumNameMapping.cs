// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumNameMapping).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumNameMapping
    {
    }
}
