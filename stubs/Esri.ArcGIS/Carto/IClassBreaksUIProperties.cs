// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IClassBreaksUIProperties).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks ArcObjects DeviationInterval and NumberFormat.
    /// </summary>
    public interface IClassBreaksUIProperties
    {
        string ColorRamp { get; set; }
        UID Method { get; set; }
        bool ShowClassGaps { get; set; }
        double get_LowBreak(int Index);
        void set_LowBreak(int Index, double Value);
        IndexedProperty<int, double> LowBreak { get; }
    }
}
