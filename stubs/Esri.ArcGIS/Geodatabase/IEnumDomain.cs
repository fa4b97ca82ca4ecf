// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumDomain).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumDomain
    {
    }
}
