// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (MemoryBlobStreamClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class MemoryBlobStreamClass : ESRI.ArcGIS.esriSystem.IMemoryBlobStream
    {
    }
}
