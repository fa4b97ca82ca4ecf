// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (RendererPropertyPages).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class RendererPropertyPages
    {
    }
}
