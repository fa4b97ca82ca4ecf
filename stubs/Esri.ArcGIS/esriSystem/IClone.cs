// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IClone).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IClone
    {
    }
}
