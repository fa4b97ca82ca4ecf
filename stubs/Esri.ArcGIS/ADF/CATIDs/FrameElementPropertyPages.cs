// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (FrameElementPropertyPages).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class FrameElementPropertyPages
    {
    }
}
