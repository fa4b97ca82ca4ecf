// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (AoInitializeClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class AoInitializeClass : ESRI.ArcGIS.esriSystem.IAoInitialize
    {
    }
}
