// Stands in for the ArcObjects library ESRI.ArcGIS.AnalysisTools (Union).
namespace ESRI.ArcGIS.AnalysisTools
{
    public class Union
    {
    }
}
