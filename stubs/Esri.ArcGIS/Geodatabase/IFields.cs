// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFields).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFields
    {
    }
}
