// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IExtension).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IExtension
    {
    }
}
