// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDomain).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDomain
    {
    }
}
