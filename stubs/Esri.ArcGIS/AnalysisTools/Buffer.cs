// Stands in for the ArcObjects library ESRI.ArcGIS.AnalysisTools (Buffer).
namespace ESRI.ArcGIS.AnalysisTools
{
    public class Buffer
    {
    }
}
