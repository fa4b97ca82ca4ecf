// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IArray).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IArray
    {
    }
}
