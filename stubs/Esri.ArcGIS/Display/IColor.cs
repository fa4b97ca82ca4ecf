// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IColor).
namespace ESRI.ArcGIS.Display
{
    public interface IColor
    {
        int RGB { get; set; }
        int CMYK { get; set; }
        byte Transparency { get; set; }
        bool NullColor { get; set; }
        bool UseWindowsDithering { get; set; }
        void GetCIELAB(out double l, out double a, out double b);
        void PutCIELAB(double l, double a, double b);
    }
}
