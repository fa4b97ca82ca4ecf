// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxExtension).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class MxExtension
    {
    }
}
