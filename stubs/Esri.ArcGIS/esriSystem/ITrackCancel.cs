// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ITrackCancel).
namespace ESRI.ArcGIS.esriSystem
{
    public interface ITrackCancel
    {
    }
}
