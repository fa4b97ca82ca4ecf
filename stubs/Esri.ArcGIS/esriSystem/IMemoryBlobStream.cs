// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IMemoryBlobStream).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IMemoryBlobStream
    {
    }
}
