// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ITemplate).
namespace ESRI.ArcGIS.Display
{
    public interface ITemplate
    {
        double Interval { get; set; }
        int PatternElementCount { get; }
        void AddPatternElement(double mark, double gap);
        void QueryPatternElement(int index, out double mark, out double gap);
        void ClearPatternElements();
    }
}
