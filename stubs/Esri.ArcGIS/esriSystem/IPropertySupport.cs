// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IPropertySupport).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPropertySupport
    {
    }
}
