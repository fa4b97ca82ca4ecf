// Stands in for the ArcObjects library ESRI.ArcGIS.Display (AlgorithmicColorRamp).
namespace ESRI.ArcGIS.Display
{
    public class AlgorithmicColorRamp : AlgorithmicColorRampClass
    {
    }
}
