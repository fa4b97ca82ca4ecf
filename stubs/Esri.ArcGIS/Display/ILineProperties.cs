// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineProperties).
namespace ESRI.ArcGIS.Display
{
    public interface ILineProperties
    {
        ILineDecoration LineDecoration { get; set; }
        bool DecorationOnTop { get; set; }
        double Offset { get; set; }
        ITemplate Template { get; set; }
    }
}
