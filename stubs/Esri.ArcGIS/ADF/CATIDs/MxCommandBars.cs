// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxCommandBars).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class MxCommandBars
    {
    }
}
