// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (GxExtensions).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class GxExtensions
    {
    }
}
