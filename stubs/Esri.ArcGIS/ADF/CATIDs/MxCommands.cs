// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxCommands).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class MxCommands
    {
    }
}
