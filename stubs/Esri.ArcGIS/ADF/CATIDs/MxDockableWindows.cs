// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxDockableWindows).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class MxDockableWindows
    {
    }
}
