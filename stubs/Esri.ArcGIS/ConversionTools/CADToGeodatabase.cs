// Stands in for the ArcObjects library ESRI.ArcGIS.ConversionTools (CADToGeodatabase).
namespace ESRI.ArcGIS.ConversionTools
{
    public class CADToGeodatabase
    {
    }
}
