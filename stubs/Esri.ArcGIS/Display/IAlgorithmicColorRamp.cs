// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IAlgorithmicColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IAlgorithmicColorRamp
    {
    }
}
