// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ISelectionEnvironment).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ISelectionEnvironment
    {
        esriSelectionResultEnum CombinationMethod { get; set; }
        int SearchTolerance { get; set; }
        IColor DefaultColor { get; set; }
    }
}
