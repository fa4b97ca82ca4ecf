// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IMemoryBlobStreamVariant).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IMemoryBlobStreamVariant
    {
    }
}
