// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IAoInitialize).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IAoInitialize
    {
    }
}
