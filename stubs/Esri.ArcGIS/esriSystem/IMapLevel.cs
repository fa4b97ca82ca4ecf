// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IMapLevel).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IMapLevel
    {
        int MapLevel { get; set; }
    }
}
