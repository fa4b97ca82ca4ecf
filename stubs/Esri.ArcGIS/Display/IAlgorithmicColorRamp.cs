// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IAlgorithmicColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IAlgorithmicColorRamp : IColorRamp
    {
        esriColorRampAlgorithm Algorithm { get; set; }
        IColor FromColor { get; set; }
        IColor ToColor { get; set; }
    }
}
