// Stands in for the ArcObjects library ESRI.ArcGIS.AnalysisTools (Intersect).
namespace ESRI.ArcGIS.AnalysisTools
{
    public class Intersect
    {
    }
}
